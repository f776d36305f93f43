/*
 * Data holder for leaderboard metadata: title, order value, id and icon address.
 */
using UnityEngine;


namespace Prime31
{
	public class GPGLeaderboardMetadata
	{
		public string title;
		public double order;
		public string leaderboardId;
		public string iconUrl;
	}
}
