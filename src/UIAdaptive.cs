/*
 * Looks up the UIRoot component on this GameObject when the component starts.
 */
using UnityEngine;

public class UIAdaptive : MonoBehaviour
{

	void Start ()
    {
        UIRoot uiroot = GetComponent<UIRoot>();
    }
}
