/*
 * Shows or hides the whole attached game object by switching its active state.
 */
using UnityEngine;
/// <summary>
/// 基础控制单位
/// </summary>
public class BaseControlUnit : MonoBehaviour {

    public void Enable()
    {
        this.gameObject.SetActive(true);
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
