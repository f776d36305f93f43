using UnityEngine;

/// <summary>
/// The scene object named TimeMessageRecv that native code addresses its messages to; the login
/// screen makes sure it exists (GetInstance) before any SDK is used. It lives for the whole game.
/// </summary>
public class TimeMessageRecv : SingleInstance.MonoSingleInstanceDontDestroy<TimeMessageRecv>
{
}
