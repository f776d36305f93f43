/*
 * Closes the loading panel through UIManager after waiting in a coroutine until the frame's end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloseLoading : MonoBehaviour {

	public void close(){
		StartCoroutine(Close());
	}

	IEnumerator Close(){
		yield return new WaitForEndOfFrame();
		UIManager.instance.CloseUI<UILoading>(PanelShowStyle.Nomal);
	}
}
