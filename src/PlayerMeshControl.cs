/*
 * Mesh controller for players that holds the weapon and wing bones. It builds the weapon object
 * under the weapon bone, replaces it when the equipment changes, and forwards animation event
 * strings to one registered listener.
 */
using System;
using UnityEngine;

public class PlayerMeshControl : CharacterMeshController
{
    //这个是武器所在的节点。换装的时候就加载武器到这个节点上。
    public GameObject m_weaponBone;

    //翅膀所在的节点。
    public GameObject m_wingBone;

    private Action<string> m_eventListen;
    private Weapon m_weapon;

    public PlayerMeshControl()
        : base()
    {

    }

    protected override void Awake()
    {
        base.Awake();
    }

    public void AddEventListener(Action<string> action)
    {
        // Replaces any earlier listener, so only one is ever held.
        m_eventListen = action;
    }

    public void SetWeapon(string name, int strongLevel, int start)
    {
        // Without a weapon bone nothing is created and m_weapon keeps its earlier value.
        if(m_weaponBone != null)
        {
            GameObject go = new GameObject();
            go.transform.parent = m_weaponBone.transform;
            go.transform.localPosition = Vector3.zero;
            // The weapon object sits at the bone's origin, turned 270 degrees about X. The Weapon
            // component receives the resource name and the two levels.
            go.transform.localRotation = Quaternion.Euler(270,0,0);

            m_weapon = go.AddComponent<Weapon>();
            m_weapon.m_level = strongLevel;
            m_weapon.m_start = start;
            m_weapon.m_resourceName = name;
        }
    }

    //*********************换装相关**********************
    public void ChangeWeaponMesh(string name, int type, int weaponStrong, int weaponStart)
    {
        if(m_weapon != null)
        {
            // The old weapon object is removed at once, before a new weapon can be created under
            // the same bone.
            GameObject.DestroyImmediate(m_weapon.gameObject);
        }

        if (name != string.Empty)
        {
            SetWeapon(name, weaponStrong, weaponStart);
        }
        else if(type.Equals(1))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerPanelModelChange);
        }
    }

    public void ChangeWeaponTexture()
    {
        if(m_weapon != null)
        {
            m_weapon.ChangeTexture();
        }
    }

    public void OnEvent(string eventString)
    {
        // Events arriving before any listener is registered are dropped.
        if (m_eventListen != null)
        {
            m_eventListen(eventString);
        }
    }

}
