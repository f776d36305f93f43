/*
 * Resets the wing mesh's local scale to one when it starts.
 */
using UnityEngine;

public class WingMeshControll : CharacterMeshController
{

	void Start()
	{
		gameObject.transform.localScale = Vector3.one;
	}
}
