/*
 * A single button handler that quits the application.
 */
using UnityEngine;

public class NotReachable : MonoBehaviour {

    public void Button()
    {
        Application.Quit();
    }
}
