/*
 * Behaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class UIWingPanel : MonoBehaviour 
{

	void Start () 
    {
	
	}
	

	void Update () 
    {
	
	}
}
