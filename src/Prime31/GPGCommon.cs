/*
 * Declares Google Play Games option and status enumerations for leaderboards, quests, toasts,
 * real-time rooms and snapshots.
 */
namespace Prime31
{
	public enum GPGLeaderboardTimeScope
	{
		/// <summary>
		/// Scopes count from 1, so a zero default matches no member; Unknown takes -1.
		/// </summary>
		Unknown = -1,
		Today = 1,
		ThisWeek = 2,
		AllTime = 3
	}


	public enum GPGQuestMilestoneState
	{
		NotCompleted,
		CompletedNotClaimed, // quest completed unclaimed
		Claimed // player has claimed the quest
	}


	public enum GPGToastPlacement
	{
		Top,
		Bottom,
		Center
	}


	// Real-time Multiplayer room management
	public enum GPGRoomUpdateStatus
	{
		STATUS_OK = 0,
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
		STATUS_MULTIPLAYER_DISABLED = 6003,

		STATUS_INTERNAL_ERROR = 1,
		STATUS_IOS_DOESNT_HAVE_THIS = 666
	}


	public enum GPGQuestState
	{
		Upcoming,
		Open,
		Accepted,
		Completed,
		Expired,
		Failed
	}


	#region Snapshots


	public enum GPGSnapshotConflictPolicy
	{
		/// <summary>
		/// Numbering starts at 2, so default(GPGSnapshotConflictPolicy) is 0 and names no policy.
		/// </summary>
		LastKnownGood = 2,
		MostRecentlyModified = 3
	}


	#endregion Snapshots
}
