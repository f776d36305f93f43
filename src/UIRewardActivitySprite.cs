/*
 * Six reward-activity sprite states, numbered 0 to 5 in declared order.
 */
using UnityEngine;

public enum UIRewardActivitySprite
{
    ListButtonNormal,
    ListButtonDisabled,
    PrizeReachIcon,
    PrizeReachButton,
    PrizeNotReachedIcon,
    PrizeNotReachedButton,
}
