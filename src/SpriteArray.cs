using UnityEngine;

/// <summary>
/// 精灵数组: the sprite names a view switches between, set on its prefab. Read by position
/// (array[i]) or by one of the view's sprite enums (UIDailyActivitySprite, UIRewardActivitySprite,
/// UICommonHintSprite, DailyActivitySprite), whose value is the position.
/// </summary>
public class SpriteArray : MonoBehaviour
{
    public string[] array;

    public string this[System.Enum index]
    {
        get { return array[System.Convert.ToInt32(index)]; }
    }
}
