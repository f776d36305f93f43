/// <summary>
/// 需要在这里定义每个XML节点数据结构.
/// </summary>
public class NpcInfo
{
    public int id = 0;
    /// <summary>
    /// Defaults to the origin until something assigns it.
    /// </summary>
    public UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
}
