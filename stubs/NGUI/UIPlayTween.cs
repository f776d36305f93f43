// Stands in for NGUI 3's UIPlayTween: plays the tweens of a target on a trigger; the callers only
// hold a reference to it.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
