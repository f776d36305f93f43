/// <summary>
/// Copy_infoDef.m_mapType of the VIP copies: CopyMapManager keeps map type 7 out of the other copy lists.
/// </summary>
public enum CopyType_Type
{
    CopyType_VipCopy = 7,
}
