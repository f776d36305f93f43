// Stands in for the SpinWith3DWorld script of the project's NGUI (spins a 3D model shown in the UI
// when dragged); the callers only add it, so it holds nothing.
using UnityEngine;

public class SpinWith3DWorld : MonoBehaviour
{
}
