/*
 * Fits the camera's viewport to a 16:9 area centred on the screen, leaving bars either top and
 * bottom or at the sides.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour 
{
    // Use this for initialization
    void Start() 
    {
        float targetaspect = 16.0f / 9.0f;    //设计时 则用16:9的比例作为依据   
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = windowaspect / targetaspect;


        Camera camera = GetComponent<Camera>();


        // Example: 1024x768 gives 0.75, so the rect has height 0.75 at y 0.125; 2560x1080 gives
        // 1.3333, so the rect has width 0.75 at x 0.125.
        if (scaleheight < 1.0f)
        {            
            Rect rect = camera.rect;            
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;          
            Rect rect = camera.rect;
            rect.width = scalewidth; //我们需要在原来宽度的基础上，延伸出去多余的部分
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;  //延伸到两边去
            rect.y = 0;

            camera.rect = rect;
        }

       
    }

}
