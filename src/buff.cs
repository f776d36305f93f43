/*
 * Loads its resource on start and disables itself once loading succeeds.
 */
using UnityEngine;

public class buff : GameUnitBase {


	void Start () {		
		InitResource (m_resourceName, InitMeshOver);


	}

	void InitMeshOver(bool isok)
	{
		if (isok)
			enabled = false;
	}

	void Update () {
	
	}
}
