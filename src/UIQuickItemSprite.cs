/*
 * Two quick-item sprite states: Select is 0 and UnSelect is 1.
 */
using UnityEngine;

public enum UIQuickItemSprite
{
    Select,
    UnSelect,
}
