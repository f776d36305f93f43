/*
 * Spins a target about its local up axis while the left mouse button stays held after clicking
 * this object; the target defaults to this transform.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// 用鼠标拖动转动物体
/// </summary>
public class ObjSpinWithMouse : MonoBehaviour {
    [SerializeField]
    Transform tager;
    Vector3 mousePos;

    void Start()
    {
        if (tager == null) tager = transform;
    }

	IEnumerator OnMouseDown()
    {
        mousePos = Input.mousePosition;
        
        while (Input.GetMouseButton(0))
        {
            // Dragging 10 pixels right gives offset.x = -10, a rotation of -10 degrees.
            Vector3 offset = mousePos - Input.mousePosition;
            tager.Rotate(Vector3.up * offset.x);
            mousePos = Input.mousePosition;
            yield return null;
        }
    }
}
