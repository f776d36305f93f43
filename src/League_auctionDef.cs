/*
 * Loads auction records from a binary resource into a dictionary keyed by id. Load decodes
 * League_auctionDef records in sequence until the end of the stream. GetDataByID returns null for
 * ids not present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class League_auctionDef
{
    public int m_id;
    public int m_name;
    public int m_binded;
    public int m_price;
    public int m_boss;
    public int m_time;
    public int m_league_fund;
    public int m_overlaycnt;
    public League_auctionDef()
    {
    }
    /// <summary>
    /// Eight Int32 fields, 32 bytes per record. m_name is read as an integer, not a string, so the
    /// layout has no variable-length part.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadInt32();
        m_binded = reader.ReadInt32();
        m_price = reader.ReadInt32();
        m_boss = reader.ReadInt32();
        m_time = reader.ReadInt32();
        m_league_fund = reader.ReadInt32();
        m_overlaycnt = reader.ReadInt32();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class League_auctionDefManagerInstance : SingleInstance.SingleInstance<League_auctionDefManager>
{
    public League_auctionDefManagerInstance()
    {
    }
}
public class League_auctionDefManager : ResourceBinaryFile
{
    private Dictionary<int, League_auctionDef> m_data;
    public String m_fileName = "League_auctionDef";
    public League_auctionDefManager()
    {
		m_data = new Dictionary<int, League_auctionDef>();
		m_path = "League_auctionDef";
    }
    public League_auctionDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, League_auctionDef> data
    {
        get
        {
            return m_data;
        }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // A 96-byte file gives three records. Any length that is not a multiple of 32 ends in
        // EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            League_auctionDef def = new League_auctionDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException on a repeated id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
