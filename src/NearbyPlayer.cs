/*
 * Declares an empty UIControl subclass that adds no members of its own.
 */
using UnityEngine;
using LitJson;
using SingleInstance;

public class NearbyPlayer : UIControl
{

}
