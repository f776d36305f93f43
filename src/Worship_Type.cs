/*
 * Explicit values 1 to 4. 0 is unnamed, so default(Worship_Type) matches no member.
 */
using UnityEngine;

public enum Worship_Type
{
    Flower = 1,
    RottenEgg = 2,
    Coin = 3,
    Gold = 4,
}
