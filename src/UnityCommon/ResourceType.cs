namespace UnityCommon
{
    /// <summary>
    /// Where a loaded resource came from: the resources folder or a web load. RT_RESOURCE is the
    /// other name of RESOURCE_CREATER (one value).
    /// </summary>
    public enum ResourceType
    {
        RESOURCE_CREATER = 0,
        WWW_CREATER = 1,
        RT_RESOURCE = RESOURCE_CREATER,
    }
}
