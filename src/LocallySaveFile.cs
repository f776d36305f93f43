/*
 * Persists per-account settings and client and resource version info in PlayerPrefs. Load must run
 * first. On first run, or when the built client version is newer than the stored one, it wipes
 * stored prefs and persistent files. It then restores flags, system data, version strings, the
 * finished-download list and every account. GetAcc selects or creates the current account, whose
 * AccountData the properties read and write. Save writes everything back, joining account names
 * with ';' and finished downloads with '#'.
 */
using UnityEngine;
using System.Collections.Generic;

using LitJson;
using System.IO;
using UnityCommon.DebugTools;
using SingleInstance;


public class LocallySaveFile
{
    public static LocallySaveFile instance { get { return SingleInstance.SingleInstance<LocallySaveFile>.instance; } }
    /// <summary>
    /// Key of the ';'-joined account names; each name is also its own key holding that account's
    /// data string.
    /// </summary>
    private const string AccHead = "accList";
    /// <summary>
    /// Key of the JSON-serialized SystemData, which records the selected account name.
    /// </summary>
    private const string SystemDataHead = "SystemData";

    public string m_Version = string.Empty;
    public string m_resourceVersion = string.Empty;
    public string m_downloadResourceVersion = string.Empty;
    /// <summary> 帐号列表 </summary>
    private Dictionary<string, AccountData> m_accList;
    private SystemData m_systemData;
    /// <summary>
    /// Selected account; null until GetAcc or Load picks one.
    /// </summary>
    private AccountData m_data;
    public int m_issueSelete;
    public List<string> m_downloadFinishResourceList;
    public bool B_Frist = true;
    public int B_FristProtocol = 0;
    public bool m_bAgreement = true;
    public LocallySaveFile()
    {
        m_accList = new Dictionary<string, AccountData>();
        m_downloadFinishResourceList = new List<string>();
    }

    public List<int> m_SellList = new List<int>();
    public List<int> m_DecoList = new List<int>();
    /// <summary>
    /// Guarded wrappers: with no account selected, getters return defaults (null, volume 1.0, level
    /// 0, false) and setters do nothing.
    /// </summary>
    public string account { get { return m_data != null ? m_data.m_account : null; } set { if (m_data != null) m_data.m_account = value; } }
    public string password { get { return m_data != null ? m_data.m_password : null; } set { if (m_data != null) m_data.m_password = value; } }
    public float sfxVolume { get { return m_data != null ? m_data.m_sfxVolume : 1.0f; } set { if (m_data != null) m_data.m_sfxVolume = value; } }
    public float soundVolume { get { return m_data != null ? m_data.m_soundVolume : 1.0f; } set { if (m_data != null) m_data.m_soundVolume = value; } }
    public int qualityLevel { get { return m_data != null ? m_data.m_qualityLevel : 0; } set { if (m_data != null) m_data.m_qualityLevel = value; } }
    public int screenNumLevel { get { return m_data != null ? m_data.m_screenNumLevel : 0; } set { if (m_data != null) m_data.m_screenNumLevel = value; } }

    /// <summary>
    /// Keeps only the item ID. The getter looks the item up in the player's package. The setter
    /// reads value.ID, so a null value throws whenever an account is selected.
    /// </summary>
    public Item hpDrug
    {
        get
        {
            if (m_data != null)
                return SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByID(m_data.m_hpDrugId);
            return null;
        }
        set
        {
            if (m_data != null)
                m_data.m_hpDrugId = value.ID;
        }
    }
    public Item mpDrug
    {
        get
        {
            if (m_data != null)
                return SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByID(m_data.m_mpDrugId);
            return null;
        }
        set
        {
            if (m_data != null)
                m_data.m_mpDrugId = value.ID;
        }
    }

    public bool pushOnOff
    {
        get { return m_data == null ? false : m_data.m_pushOnOff; }
        set { if (m_data != null) { m_data.m_pushOnOff = value; } }
    }

    public bool CampKill
    {
        get { return m_data == null ? false : m_data.m_bCampKill; }
        set { if (m_data != null) { m_data.m_bCampKill = value; } }
    }

    public string Version
    {
        get { return m_Version; }
        set { m_Version = value; }
    }
    public string ResourceVersion
    {
        get { return m_resourceVersion; }
        set { m_resourceVersion = value; }
    }
    public string DownloadResourceVersion
    {
        get { return m_downloadResourceVersion; }
        set { m_downloadResourceVersion = value; }
    }

    public List<string> DownloadFinishResourceList
    {
        get { return m_downloadFinishResourceList; }
        set { m_downloadFinishResourceList = value; }
    }

    /// <summary>
    /// Unlike the guarded properties, this and the sell, decompose, sellstr and pickstr members
    /// dereference m_data directly and need an account selected. Setting it also raises See_Wings
    /// with the new value.
    /// </summary>
    public bool SeeWings
    {
        get
        {
            return m_data.m_bSeeWings;
        }

        set
        {
            m_data.m_bSeeWings = value;
            SingleInstance<GameSpace.GameEventManager>.instance.OnEvent(GameEventEnum.See_Wings, value);
        }
    }

    public bool bWhiteSell
    {
        get
        {
            return m_data.m_bWhiteSell;
        }
        set
        {
            m_data.m_bWhiteSell = value;
        }
    }
    public bool bGreenSell
    {
        get
        {
            return m_data.m_bGreenSell;
        }
        set
        {
            m_data.m_bGreenSell = value;
        }
    }
    public bool bBlueSell
    {
        get
        {
            return m_data.m_bBlueSell;
        }
        set
        {
            m_data.m_bBlueSell = value;
        }
    }
    public bool bPurpleSell
    {
        get
        {
            return m_data.m_bPurpleSell;
        }
        set
        {
            m_data.m_bPurpleSell = value;
        }
    }
    public bool bGoldSell
    {
        get
        {
            return m_data.m_bGoldSell;
        }
        set
        {
            m_data.m_bGoldSell = value;
        }
    }

    /// <summary>
    /// True when at least one of the five quality flags is false. For example, all five true gives
    /// false, and only gold false gives true.
    /// </summary>
    public bool bSell
    {
        get
        {
            return !m_data.m_bWhiteSell || !m_data.m_bGreenSell || !m_data.m_bBlueSell || !m_data.m_bPurpleSell || !m_data.m_bGoldSell;
        }
    }

    public bool bWhiteDeco
    {
        get
        {
            return m_data.m_bWhiteDeco;
        }
        set
        {
            m_data.m_bWhiteDeco = value;
        }
    }
    public bool bGreenDeco
    {
        get
        {
            return m_data.m_bGreenDeco;
        }
        set
        {
            m_data.m_bGreenDeco = value;
        }
    }
    public bool bBlueDeco
    {
        get
        {
            return m_data.m_bBlueDeco;
        }
        set
        {
            m_data.m_bBlueDeco = value;
        }
    }
    public bool bPurpleDeco
    {
        get
        {
            return m_data.m_bPurpleDeco;
        }
        set
        {
            m_data.m_bPurpleDeco = value;
        }
    }
    public bool bGoldDeco
    {
        get
        {
            return m_data.m_bGoldDeco;
        }
        set
        {
            m_data.m_bGoldDeco = value;
        }
    }
    /// <summary>
    /// Same rule over the five decompose flags: any one false makes it true.
    /// </summary>
    public bool bDecompose
    {
        get
        {
            return !m_data.m_bWhiteDeco || !m_data.m_bGreenDeco || !m_data.m_bBlueDeco || !m_data.m_bPurpleDeco || !m_data.m_bGoldDeco;
        }
    }

    public string sellstr
    {
        get
        {
            return m_data.sells;
        }
        set
        {
            m_data.sells = value;
        }
    }

    public string pickstr
    {
        get
        {
            return m_data.pickup;
        }
        set
        {
            m_data.pickup = value;
        }
    }

    public bool DrugPickup
    {
        get
        {
            return m_data != null ? m_data.m_drugPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_drugPick = value;
            }
        }
    }

    public bool PropPickup
    {
        get
        {
            return m_data != null ? m_data.m_propPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_propPick = value;
            }
        }
    }

    public bool MoneyPickup
    {
        get
        {
            return m_data != null ? m_data.m_moneyPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_moneyPick = value;
            }
        }
    }

    public bool EquWhitePickup
    {
        get
        {
            return m_data != null ? m_data.m_equWhitePick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_equWhitePick = value;
            }
        }
    }

    public bool EquGreenPickup
    {
        get
        {
            return m_data != null ? m_data.m_equGreenPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_equGreenPick = value;
            }
        }
    }

    public bool EquBluePickup
    {
        get
        {
            return m_data != null ? m_data.m_equBluePick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_equBluePick = value;
            }
        }
    }

    public bool EquPurplePickup
    {
        get
        {
            return m_data != null ? m_data.m_equPurplePick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_equPurplePick = value;
            }
        }
    }

    public bool EquGoldPickup
    {
        get
        {
            return m_data != null ? m_data.m_equGoldPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_equGoldPick = value;
            }
        }
    }

    public bool OtherPickup
    {
        get
        {
            return m_data != null ? m_data.m_otherPick : false;
        }
        set
        {
            if (m_data != null)
            {
                m_data.m_otherPick = value;
            }
        }
    }

    /// <summary>
    /// Records acc as the selected account in system data, which Save persists later. It returns
    /// the existing entry, or creates, registers and selects a blank one. m_systemData must already
    /// exist, which Load guarantees.
    /// </summary>
    public AccountData GetAcc(string acc)
    {
        m_systemData.m_seleteAcc = acc;
        if (m_accList.ContainsKey(acc))
        {
            m_data = m_accList[acc];
            return m_data;
        }

        AccountData data = new AccountData();
        m_accList.Add(acc, data);
        m_data = data;
        return data;
    }

    /// <summary>
    /// Returns a new list, so changing it does not change the stored accounts.
    /// </summary>
    public List<string> GetNameList()
    {
        return new List<string>(this.m_accList.Keys);
    }


    /// <summary>
    /// Writes system data, each account under its own key plus the joined name list, and the
    /// version strings, using Define defaults when they are empty. It then writes the issue
    /// selection, the finished-download list and the flags, and flushes PlayerPrefs.
    /// </summary>
    public void Save()
    {
        //保存系统数据
        string str = JsonMapper.ToJson(m_systemData);
        PlayerPrefs.SetString(SystemDataHead, str);
        //保存账户数据
        string head = string.Empty;
        // Builds "a;b;c": a separator goes before every name after the first, and no accounts
        // gives an empty string.
        foreach (var item in m_accList)
        {
            if (head != string.Empty)
                head += ";";

            head += item.Key;
            string accStr = item.Value.GetData();
            PlayerPrefs.SetString(item.Key, accStr);
        }
        PlayerPrefs.SetString(AccHead, head);

        if (string.IsNullOrEmpty(m_resourceVersion))
        {
            PlayerPrefs.SetString("m_resourceVersion", Define.ResourceVersion);
        }
        else
        {
            PlayerPrefs.SetString("m_resourceVersion", m_resourceVersion.ToString());
        }
        PlayerPrefs.SetString("m_downloadResourceVersion", m_downloadResourceVersion.ToString());
        PlayerPrefs.SetInt("m_issueSelete", m_issueSelete);
        //保存版本和资源
        if (string.IsNullOrEmpty(m_Version))
        {
            PlayerPrefs.SetString("m_Version", Define.ClientVersion);
        }
        else
        {
            PlayerPrefs.SetString("m_Version", m_Version.ToString());
        }
        string index = string.Empty;

        // Joins with '#' between items, so [x, y] becomes "x#y". An empty list becomes "", which
        // Load splits back into one empty entry.
        for (int i = 0; i < m_downloadFinishResourceList.Count; i++)
        {
            index += m_downloadFinishResourceList[i];
            if (i != m_downloadFinishResourceList.Count - 1)
            {
                index += "#";
            }
        }
        PlayerPrefs.SetString("m_downloadFinishResourceList", index);
        PlayerPrefs.SetString("m_bAgreement", m_bAgreement.ToString());
        PlayerPrefs.SetString("B_Frist", B_Frist.ToString());
        PlayerPrefs.SetInt("B_FristProtocol", B_FristProtocol);
        //保存
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Must run before GetAcc or Save, because it creates m_systemData. It also decides whether
    /// stored data is kept or wiped.
    /// </summary>
    public void Load()
    {

        // With a stored version, it compares it to the build's version and wipes everything if the
        // build is newer.
        if (PlayerPrefs.HasKey("m_Version"))
        {
            string oldVersion = Define.ClientVersion;
            m_Version = PlayerPrefs.GetString("m_Version").ToString();

            // The build's version is written back right away, before the comparison.
            PlayerPrefs.SetString("m_Version", oldVersion);
            if (string.IsNullOrEmpty(m_Version))
            {
                m_Version = "0.0.0";
            }
            string[] cVersion = oldVersion.Split('.');
            string[] sVersion = m_Version.Split('.');
            // Each version becomes major*100 + minor*10 + patch: 1.2.3 gives 123 and 0.0.0 gives
            // 0. Both strings need at least three numeric parts, or indexing or int.Parse throws.
            int cver = int.Parse(cVersion[0]) * 100 + int.Parse(cVersion[1]) * 10 + int.Parse(cVersion[2]);
            int ver = int.Parse(sVersion[0]) * 100 + int.Parse(sVersion[1]) * 10 + int.Parse(sVersion[2]);
            if (cver > ver)
            {
                // Also deletes the version key just written; Save writes it again from m_Version.
                PlayerPrefs.DeleteAll();
                string[] strs = Directory.GetFiles(Application.persistentDataPath);
                for (int i = 0; i < strs.Length; i++)
                {
                    File.Delete(strs[i]);
                }
            }
            // In memory, the version always ends up as the build's version.
            m_Version = oldVersion;
        }
        else
        {
            // A missing version key is treated as a first run: all prefs and top-level files in
            // persistentDataPath are deleted.
            m_Version = Define.ClientVersion;
            PlayerPrefs.DeleteAll();
            string[] strs = Directory.GetFiles(Application.persistentDataPath);
            m_Version = Define.ClientVersion;
            for (int i = 0; i < strs.Length; i++)
            {
                File.Delete(strs[i]);
            }
        }

        if (PlayerPrefs.HasKey("B_Frist"))
        {
            B_Frist = bool.Parse(PlayerPrefs.GetString("B_Frist"));
        }
        if (PlayerPrefs.HasKey("B_FristProtocol"))
        {
            B_FristProtocol = PlayerPrefs.GetInt("B_FristProtocol");
        }

        // Deserialized when stored; otherwise a fresh SystemData is created, so GetAcc can always
        // write to it.
        if (PlayerPrefs.HasKey(SystemDataHead))
        {
            string str = PlayerPrefs.GetString(SystemDataHead);
            m_systemData = JsonMapper.ToObject<SystemData>(str);
        }
        else
        {
            //读取不到就创建一个
            m_systemData = new SystemData();
        }

        if (PlayerPrefs.HasKey("m_issueSelete"))
        {
            m_issueSelete = PlayerPrefs.GetInt("m_issueSelete");
        }
        else
        {
            m_issueSelete = 0;
        }
        if (PlayerPrefs.HasKey("m_resourceVersion"))
        {
            m_resourceVersion = PlayerPrefs.GetString("m_resourceVersion").ToString();
        }
        else
        {
            m_resourceVersion = Define.ResourceVersion;
        }
        // A stored but empty resource version also falls back to the build default.
        if (string.IsNullOrEmpty(m_resourceVersion))
        {
            m_resourceVersion = Define.ResourceVersion;
        }
        if (PlayerPrefs.HasKey("m_bAgreement"))
        {
            m_bAgreement = bool.Parse(PlayerPrefs.GetString("m_bAgreement"));
        }
        else
        {
            m_bAgreement = true;
        }
        DebugHelper.Log(DebugTypeEnum.Debug, "file load ; m_resourceVersion is === " + m_resourceVersion);
        if (PlayerPrefs.HasKey("m_downloadResourceVersion"))
        {
            m_downloadResourceVersion = PlayerPrefs.GetString("m_downloadResourceVersion").ToString();
        }
        // Rebuilt on every load so entries from a previous load do not pile up.
        m_downloadFinishResourceList = new List<string>();
        if (PlayerPrefs.HasKey("m_downloadFinishResourceList"))
        {
            string downloadFinishResourceList = PlayerPrefs.GetString("m_downloadFinishResourceList").ToString();

            string[] datas = downloadFinishResourceList.Split('#');
            foreach (var item in datas)
            {
                m_downloadFinishResourceList.Add(item);
            }
        }
        //读取

        m_accList.Clear();
        // Errors such as bad JSON, a duplicate name or a missing selected account are logged
        // instead of stopping startup. Accounts parsed before the error stay in the dictionary.
        try
        {
            if (PlayerPrefs.HasKey(AccHead))
            {
                string head = PlayerPrefs.GetString(AccHead);
                // An empty name list returns early and skips restoring the selected account.
                if (head == string.Empty)
                {
                    //这是第一次启动Game
                    return;
                }
                string[] names = head.Split(';');
                foreach (var name in names)
                {
                    string vv = PlayerPrefs.GetString(name);
                    JsonData jd = JsonMapper.ToObject(vv);
                    AccountData data = new AccountData(jd);
                    m_accList.Add(name, data);
                }
            }

            // Restores the selected account. A name not in the dictionary throws, the catch logs
            // it, and m_data keeps its old value.
            if (m_systemData.m_seleteAcc != string.Empty)
            {
                m_data = m_accList[m_systemData.m_seleteAcc];
            }
        }
        catch (System.Exception e)
        {
            DebugHelper.Log(DebugTypeEnum.Exception, "init save data error ,error is  " + e);
        }
    }
}
