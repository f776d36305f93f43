using UnityEngine;

/// <summary>
/// Daily-screen panels use this as their panel data type; it adds nothing to GameUnitBaseInfo.
/// </summary>
public class UIDataInfoBase : GameUnitBaseInfo
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
