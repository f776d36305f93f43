using System.Collections.Generic;

/// <summary>
/// A message from a native SDK, "code@{key=value, ...}": the result code and its values.
/// </summary>
public class TimeMessageData
{
    public int iret;

    public Dictionary<string, string> m_data;
}
