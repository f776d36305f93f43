// Stands in for NGUI 3's UIRoot: the top of the UI, which scales it to the screen; keeps the
// scaling settings only.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
        Constrained,
        ConstrainedOnMobiles,
    }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualHeight = 720;
}
