// Stands in for NGUI 3's SpinWithMouse: turns a target when the object is dragged; nobody drags
// here, so it keeps the target only.
using UnityEngine;

public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
}
