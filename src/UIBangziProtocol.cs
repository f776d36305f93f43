/*
 * A panel shell that names its GameObject and loads its resource under that same name; the load
 * callback does nothing.
 */
using UnityEngine;
using UnityCommon;

public class UIBangziProtocol : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIBangziProtocol";

    void Start()
    {
        name = Name;

        InitResource(Name, MeshInitOver);
    }

    private void MeshInitOver(bool b)
    {
        if (b)
        {

        }
    }
}
