/// <summary>
/// SingleInstance&lt;T&gt; for the files that name it without "using SingleInstance;". It derives
/// from SingleInstance.SingleInstance&lt;T&gt; and so shares its static instance: one object per T.
/// </summary>
public class SingleInstance<T> : SingleInstance.SingleInstance<T> where T : new()
{
}
