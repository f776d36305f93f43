/*
 * Scales the object uniformly once at start, using the screen's aspect ratio compared with 16:9
 * (1.7777778), with the formula chosen by the Inspector flag bChangeScale.
 */
using UnityEngine;

public class ChangeScale : MonoBehaviour 
{
    private const float myWidth = 1920;
    private const float myHeight = 1080;

    private float newX;
    private float newY;

    private float newScale;

    public bool bChangeScale = false;



	// Use this for initialization
	 void Start ()
     {
        if (bChangeScale)
        {
	         float  targetaspect = 1.7777778f;
	         float  windowaspect = (float)Screen.width / (float)Screen.height;
	         // This is 16:9 divided by the screen ratio: on a 4:3 screen it is 1.3333, so the
	         // object grows by a third.
	         float  scaleheight = targetaspect / windowaspect;
            transform.localScale = new Vector3(transform.localScale.x * scaleheight, transform.localScale.y * scaleheight, transform.localScale.z * scaleheight);
	         
        }
        else
        {
             
              
             float  targetaspect = 1.7777778f;
             float  windowaspect = (float)Screen.width / (float)Screen.height;

             float  scaleheight;

             // The smaller aspect is divided by the larger, so the factor is at most 1: 4:3 gives
             // 0.75, and a 2.3333-wide screen gives about 0.76.
             if (windowaspect > targetaspect)
             {
                 scaleheight = targetaspect / windowaspect;
             }
             else
             {
                 scaleheight = windowaspect / targetaspect;
             }
           transform.localScale = new Vector3(transform.localScale.x * scaleheight, transform.localScale.y * scaleheight, transform.localScale.z * scaleheight);
	     
	    }
     }
}
