/*
 * Two VIP display types, with Privilege as 0 and therefore the default.
 */
using UnityEngine;

public enum VIPShowType
{
    Privilege,
    Prepaid,
}
