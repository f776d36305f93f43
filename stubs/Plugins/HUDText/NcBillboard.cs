// Stand-in for the effect toolkit's NcBillboard component (turns its object to face the camera), as
// UI_Bind.cs adds it. Nothing is drawn, so it has nothing to turn.

using UnityEngine;

public class NcBillboard : MonoBehaviour
{
}
