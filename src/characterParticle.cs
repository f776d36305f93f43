/*
 * Empty subclass of GameUnitBase that adds no members of its own.
 */
using UnityEngine;

public class characterParticle : GameUnitBase
{
}
