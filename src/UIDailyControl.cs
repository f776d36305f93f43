/*
 * Button handler that closes the daily goals panel.
 */
using UnityEngine;
using SingleInstance;

public class UIDailyControl : MonoBehaviour {

	public void Close()
	{
		UIManager.instance.CloseUI<UIDaily>();
	}
}
