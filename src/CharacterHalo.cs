/*
 * Loads a halo resource chosen by career when the unit starts; careers other than Warrior, Taoist
 * and Master load nothing.
 */
using CommonEnum;
using UnityEngine;

public class CharacterHalo : GameUnitBase
{
    public Career_Type m_type;

	void Start ()
    {
        
        switch (m_type)
        {
            case Career_Type.Warrior:
                InitResource("guangquan_yellow");
                break;
            case Career_Type.Taoist:
                InitResource("guangquan_green");
                break;
            case Career_Type.Master:
                InitResource("guangquan_blue");
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
