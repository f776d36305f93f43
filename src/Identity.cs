using UnityEngine;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;

/// <summary>
/// Used to generate a unique number for each effects.
/// </summary>
public class Identity
{
    private static int g_identity = 0;

    public static int identity
    {
        get
        {
            return ++g_identity;
        }
    }
}
