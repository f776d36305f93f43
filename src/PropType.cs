/// <summary>
/// Kinds of data a PropData holds; item_package is its default.
/// </summary>
public enum PropType
{
    item_package,
}
