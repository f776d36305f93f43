/*
 * At Awake, sets the UIRoot on this object to ConstrainedOnMobiles with a manual height picked
 * from the screen size. It also sets the child camera's orthographic size when the screen is wider
 * than 1638.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityCommon;
using UnityCommon.ResLoader;
using UnityCommon.DebugTools;

public class ChangeScreenScale : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {
        ChangeUIScale();		
	}

    void ChangeUIScale()
    {
        if (Screen.width > 1638 || Screen.width < 1920 || Screen.height < 1080)
        {
            UIRoot root = gameObject.GetComponent<UIRoot>();
            if (root != null)
            {
                root.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;

                // Example: 2560x1440 gives 900, since 2560 % 1920 is 640; 3840x2160 and 1920x1080
                // give 1080.
                if ((Screen.height < 1080 && Screen.width > 1920) ||
                    (Screen.width > 1920 && Screen.height > 1080 && (Screen.width % 1920 != 0)))
                {
                    root.manualHeight = 900;
                }
                else
                {
                    root.manualHeight = 1080;
                }                
            }
            // A child named "Camera" must exist, since the FindChild result is used without a null
            // check.
            Camera cra = transform.FindChild("Camera").GetComponent<Camera>();
            if (cra != null && Screen.width > 1638)
                cra.orthographicSize = 1.06f;
        }
    }

}
