namespace ProtoBuf.Meta
{

    /// <summary>
    /// Delegate type used to report lock contention in the TypeModel
    /// </summary>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
