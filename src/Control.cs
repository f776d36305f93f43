/*
 * Empty MonoBehaviour base shared by KeyboardControl, MouseControl and TapControl.
 */
using UnityEngine;


public class Control : MonoBehaviour
{

}
