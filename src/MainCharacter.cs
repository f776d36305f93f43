/*
 * Exposes the main character's controller, taken from its own GameObject during Awake after base
 * setup.
 */
using UnityEngine;
using SingleInstance;

public class MainCharacter : MonoSingleInstanceNoCreate<MainCharacter>
{
	public MainCharacterController m_control;
    protected override void Awake()
    {
        base.Awake();
        m_control = gameObject.GetComponent<MainCharacterController>();
    }
}
