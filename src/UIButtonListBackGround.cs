/*
 * NGUI sprite whose height the button list sets to fit its buttons.
 */
using UnityEngine;

public class UIButtonListBackGround : UISprite {

    public void SetHeight(int height)
    {
        this.height = height;
    }
}
