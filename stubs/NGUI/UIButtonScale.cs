// Stands in for NGUI 3's UIButtonScale: scales its target on hover and press; nothing is drawn,
// so it only exists to be enabled or disabled.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
