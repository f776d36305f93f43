namespace UnityCommon.NetWorkMessage.Processer
{
    /// <summary>
    /// Result of a server request, compared with the messages' ret.
    /// </summary>
    public enum ResultCode
    {
        HM_SUCCESSED = 0,
    }
}
