/*
 * Hides its object and children on start, then reactivates them after delayTime seconds through a
 * named Invoke.
 */
using UnityEngine;

public class Delay : MonoBehaviour {
#region Fields

    public float delayTime = 1f;

#endregion Fields

#region Methods

    private void Start()
    {
        gameObject.SetActiveRecursively(false); 
        Invoke("DelayFunc", delayTime);
    }

    private void DelayFunc()
    {
        gameObject.SetActiveRecursively(true);
    }

#endregion Methods
}
