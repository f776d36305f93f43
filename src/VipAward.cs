/*
 * Each VipAward describes one reward item: an item ID and count, plus the icon, quality and an
 * Item taken from ItemDefManager when a def exists for the ID. Build parses a semicolon-separated
 * list of "id,count,x" triples into awards and ignores the third field. The public string
 * constructor takes a single "id,count" pair. IDs or counts that fail to parse stay 0, and a
 * missing def leaves the icon, quality and Item unset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

/// <summary>
/// VIP奖励
/// </summary>
public class VipAward
{
    private int m_itemId;
    private string m_itemRes;
    private int m_number;
    private int m_quality;

    private Item m_item;

    public VipAward()
    {

    }

	private VipAward(int id,int number)
	{
        m_itemId = id;
		m_number = number;
        ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemId);
        if(def != null)
        {
            m_itemRes = def.m_bagicon;
            m_quality = def.m_quality;
            m_item = new Item(def.m_id);
        }
	}
    private VipAward(string[] arr)
    {
        // Arrays of any other length leave every field at its default.
        if (arr.Length == 3)
        {
            int.TryParse(arr[0], out m_itemId);
            int.TryParse(arr[1], out m_number);
            ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemId);
            if(def != null)
            {
                m_itemRes = def.m_bagicon;
                m_quality = def.m_quality;
                m_item = new Item(def.m_id);
            }
           
        }
    }

    public VipAward(string arr)
    {
        // An empty string leaves every field at its default, with item null.
        if(string.IsNullOrEmpty(arr))
        {
            return;
        }
        string[]  infos = arr.Split(',');

        // A string with no comma has no infos[1], so the indexing below throws.
        int.TryParse(infos[0], out m_itemId);
        int.TryParse(infos[1], out m_number);

        ItemDef def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemId);
        if(def != null)
        {
            m_itemRes = def.m_bagicon;
            m_quality = def.m_quality;
            m_item = new Item(def.m_id);
        }
    }

    public int itemId
    {
        get { return m_itemId; }
    }
    public string itemRes
    {
        get { return m_itemRes; }
    }
    public int number
    {
        get { return m_number; }
    }
    public int quality
    {
        get { return m_quality; }
    }

    public Item item
    {
        get { return m_item; }
    }

    public static void Build(string value,ref List<VipAward> list)
    {
        // The caller's list is cleared first, so its old entries are replaced rather than appended
        // to.
        list.Clear();

        // "1001,5,0;1002,1" yields one award (item 1001, count 5); the second segment has only two
        // fields and is skipped.
        string[] arr = value.Split(';');
        foreach (string str in arr)
        {
            string[] strs = str.Split(',');
            if (strs.Length == 3)
            {
                list.Add(new VipAward(strs));
            }
        }
    }



}
