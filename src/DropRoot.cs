/*
 * Creates the persistent parent object for ground drops and gives it a UIPanel on the character
 * layer for their label and sprite widgets.
 */
using UnityEngine;
using Common.UI;
using SingleInstance;
/// <summary>
/// 地上掉落物的根目录
/// </summary>
public class DropRoot : MonoSingleInstanceDontDestroy<DropRoot>
{
    void Awake()
    {
        UIPanel panel = gameObject.AddComponent<UIPanel>();
        panel.gameObject.layer = LayerDefault.CharacterLayer;
        gameObject.name = "DropRoot";
    }
}
