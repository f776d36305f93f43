/*
 * Singleton with no members of its own.
 */
using SingleInstance;

public class UIMutexManager : SingleInstance<UIMutexManager>
{
}
