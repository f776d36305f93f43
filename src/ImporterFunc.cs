/// <summary>
/// Converters from one value to another; one untyped, one generic.
/// </summary>
internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
