/*
 * Loads shop refresh-time records, each an id and a text value, from a binary resource into a
 * dictionary keyed by id. Load reads records until the stream is exhausted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class LeagueShopRefreshTimeDef
{
    public int m_id;
    public string m_time;
    public LeagueShopRefreshTimeDef()
    {
    }
    /// <summary>
    /// An Int32 followed by a length-prefixed string from BinaryReader.ReadString, so the record
    /// size varies with the text length.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_time = reader.ReadString();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class LeagueShopRefreshTimeDefManagerInstance : SingleInstance.SingleInstance<LeagueShopRefreshTimeDefManager>
{
    public LeagueShopRefreshTimeDefManagerInstance()
    {
    }
}
public class LeagueShopRefreshTimeDefManager : ResourceBinaryFile
{
    private Dictionary<int, LeagueShopRefreshTimeDef> m_data;
    public String m_fileName = "LeagueShopRefreshTimeDef";
    public LeagueShopRefreshTimeDefManager()
    {
		m_data = new Dictionary<int, LeagueShopRefreshTimeDef>();
		m_path = "LeagueShopRefreshTimeDef";
    }
    public LeagueShopRefreshTimeDef GetDataByID(int id)
    {
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, LeagueShopRefreshTimeDef> data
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
        // Reading BaseStream.Length requires a seekable stream; Stream.Length throws
        // NotSupportedException otherwise.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            LeagueShopRefreshTimeDef def = new LeagueShopRefreshTimeDef();
            def.LoadPublicData(reader);
            // A duplicate id makes Add throw partway through, with earlier records kept.
            m_data.Add(def.GetKey(), def);
        }
    }
}
