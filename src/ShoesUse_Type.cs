/// <summary>
/// These values are fixed explicitly from 1 to 4.
/// </summary>
public enum  ShoesUse_Type
{
	/// <summary>
	/// 在NPC
	/// </summary>
	NPC = 1,
	/// <summary>
	/// 在怪物上
	/// </summary>
	Monster = 2,
	/// <summary>
	/// 传送门
	/// </summary>
	TransferDoor = 3,
	/// <summary>
	/// 任务
	/// </summary>
	Task = 4,
	/// <summary>
	/// No use pending: the value m_useType is reset to.
	/// </summary>
	NULL = 0,
	Null = 0,
	CampBattle = 5,
	TransferDirection = 6,
	TaskUse = 7,
	Shoes = 8,
}
