// Stands in for NGUI 3's SpringPosition: springs an object to a position; the callers only look
// it up, so it holds nothing.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
}
