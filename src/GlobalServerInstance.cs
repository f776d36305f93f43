/*
 * Singleton holder type bound to GlobalServer; it adds no members.
 */
using SingleInstance;
using UnityCommon;

public class GlobalServerInstance : SingleInstance<GlobalServer>
{
}
