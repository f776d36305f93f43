/*
 * Holds a serialized UIButton; Awake, OnDestroy and Enable have empty bodies, so the component
 * does nothing by itself.
 */
using UnityEngine;
using SingleInstance;
using UICommon;

public class UISeleteLineButton : MonoBehaviour {

    [SerializeField]
    private UIButton m_button;

	private void Awake ()
    {
       
	}

    private void OnDestroy()
    {
        
    }

    private void Enable(bool b)
    {

        if (b)
        {
        }

    }

}
