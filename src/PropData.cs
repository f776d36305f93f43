using UnityEngine;

/// <summary>
/// 道具数据: an item id with its count and binding, as the reward lists, depots and bag slots show
/// it. The Item built from the id gives the definition; a depot sets the Item's PackagePos.
/// </summary>
public class PropData
{
    private Item m_prop;

    private int m_number;

    private bool m_binding;

    private PropType m_type = PropType.item_package;

    public PropData()
    {
    }

    public PropData(int id, int number, bool binding = false)
    {
        Set(id, number, binding);
    }

    public PropData(int id, int number, bool binding, PropType type)
    {
        m_type = type;
        Set(id, number, binding);
    }

    public void Set(int id, int number, bool binding)
    {
        m_prop = new Item(id, number);
        m_number = number;
        m_binding = binding;
    }

    public void UpdateNumber(int number)
    {
        m_number = number;
    }

    public Item prop
    {
        get { return m_prop; }
    }

    public ItemDef def
    {
        get { return m_prop == null ? null : m_prop.info; }
    }

    public int id
    {
        get { return m_prop == null ? 0 : m_prop.ItemID; }
    }

    public int number
    {
        get { return m_number; }
    }

    public bool binding
    {
        get { return m_binding; }
    }

    public PropType type
    {
        get { return m_type; }
    }
}
