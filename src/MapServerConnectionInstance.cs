/*
 * Singleton holder type bound to MapServer; it adds no members.
 */
using SingleInstance;
using UnityCommon;

public class MapServerConnectionInstance : SingleInstance<MapServer>
{
}
