// Stands in for NGUI 3's TweenRotation: turns the local rotation from the Euler angles `from` to
// `to` (whole turns count).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
    }
}
