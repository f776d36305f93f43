/*
 * Declares an empty UIControl subclass with no members beyond its base.
 */
using UnityEngine;

public class RecentContacts : UIControl
{

}
