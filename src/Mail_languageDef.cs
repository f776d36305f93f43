/*
 * Loads Mail_languageDef records, each an id and two strings, from a binary resource into a
 * dictionary keyed by id. Load reads them in sequence until the stream is used up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class Mail_languageDef
{
    public int m_id;
    public string m_chinese;
    public string m_burmese;
    public Mail_languageDef()
    {
    }
    public void LoadPublicData(BinaryReader reader)
    {
        // An Int32, then two length-prefixed strings read in this order, so the record size
        // depends on both texts.
        m_id = reader.ReadInt32();
        m_chinese = reader.ReadString();
        m_burmese = reader.ReadString();
    }
    public int GetKey()
    {
        return m_id;
    }
}
public class Mail_languageDefManagerInstance : SingleInstance.SingleInstance<Mail_languageDefManager>
{
    public Mail_languageDefManagerInstance()
    {
    }
}
public class Mail_languageDefManager : ResourceBinaryFile
{
    private Dictionary<int, Mail_languageDef> m_data;
    public String m_fileName = "Mail_languageDef";
    public Mail_languageDefManager()
    {
		m_data = new Dictionary<int, Mail_languageDef>();
		m_path = "Mail_languageDef";
    }
    public Mail_languageDef GetDataByID(int id)
    {
        // Returns null rather than throwing for an absent id.
        return  m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Mail_languageDef> data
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
        // A record cut short throws EndOfStreamException, leaving the dictionary partly filled.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Mail_languageDef def = new Mail_languageDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
