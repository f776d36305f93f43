/*
 * Singleton exposing a device IDFA string, initialised to empty and logged when the instance is
 * constructed.
 */
using SingleInstance;
using UnityEngine;



public class IOSDevInfo : SingleInstance<IOSDevInfo>
{
    string m_IDFA = string.Empty;

    public IOSDevInfo()
    {
        m_IDFA = string.Empty;

        Debug.Log("IDFA is = " + IDFA);
    }
            
    /// <summary>
    /// IOS IDFA
    /// </summary>
    public string IDFA
    {
        get
        {
            return m_IDFA;
        }
    }
}
