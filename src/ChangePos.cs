/*
 * Rescales the object's local position once at start, by how far the screen's aspect ratio is from
 * 16:9 (1.7777778). With b_changeY false, x and z are multiplied by window/16:9 at once, and y is
 * multiplied 0.2 seconds later through ChangePosA. With it true, y and z are multiplied by
 * 16:9/window and x is kept.
 */
using UnityEngine;
using System.Collections;

public class ChangePos : MonoBehaviour 
{
    private bool b_changeY = false;
	void Start () 
    {
        if (!b_changeY)
        {
            float targetaspect = 1.7777778f;
            float windowaspect = (float)Screen.width / (float)Screen.height;
            float scaleheight = windowaspect / targetaspect;
            float y = 0;
            // Example: on a 1024x768 screen the ratio is 1.3333/1.7778 = 0.75, so (100, 50, 10)
            // becomes (75, 50, 7.5) here, and y turns into 37.5 after the delay.
            float x = transform.localPosition.x * scaleheight;
            float z = 0;
            y = transform.localPosition.y * scaleheight;
            z = transform.localPosition.z * scaleheight;
            transform.localPosition = new Vector3(x, transform.localPosition.y, z);

            StartCoroutine(ChangePosA(y));

        }
        else
        {
            float targetaspect = 1.7777778f;
            float windowaspect = (float)Screen.width / (float)Screen.height;
            float scaleheight = targetaspect / windowaspect;
            float x = 0;
            x = transform.localPosition.x / scaleheight;
            float y = transform.localPosition.y * scaleheight;
            float z = 0;
            z = transform.localPosition.z * scaleheight;
            
            transform.localPosition = new Vector3(transform.localPosition.x, y, z);

        }
        
	}
    
    /// <summary>
    /// Start reads the flag only once, so it must be set before Start runs to have any effect.
    /// </summary>
    public void setBool(bool b)
    {
        b_changeY = b;
    }

    IEnumerator ChangePosA(float y)
    {
        float targetaspect = 1.7777778f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = windowaspect / targetaspect;

        yield return new WaitForSeconds(0.2f);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y * scaleheight, transform.localPosition.z);
    }
    IEnumerator ChangePosB()
    {
        float targetaspect = 1.7777778f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = targetaspect / windowaspect;
        
        yield return new WaitForSeconds(0.2f);
        transform.localPosition = new Vector3(transform.localPosition.x / scaleheight, transform.localPosition.y , transform.localPosition.z);


    }
}
