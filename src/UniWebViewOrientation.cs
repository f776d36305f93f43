/*
 * Two web view orientations, with Portrait as 0 and therefore the default.
 */
using UnityEngine;

public enum UniWebViewOrientation {
	Portrait,
	LandScape
}
