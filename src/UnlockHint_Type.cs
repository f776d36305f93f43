/*
 * Two unlock hint kinds: UnlockFunction is 0 and PropertyActivition is 1.
 */
using UnityEngine;

public enum UnlockHint_Type
{
    UnlockFunction,
    PropertyActivition
}
