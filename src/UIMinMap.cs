/*
 * Draws the top-right minimap. The map texture is shifted through shader parameters relative to
 * the player, the player arrow turns with facing, and pooled flag transforms mark nearby monsters,
 * players and NPCs relative to the player. Map sizes are loaded per map on MinMapChange, and the
 * view is refreshed on a 0.05-second throttle. It also shows the current line and a grid of line
 * entries built on LineMax, whose clicks switch the line unless the map type forbids it.
 */
using SingleInstance;
using UnityEngine;
using System.Collections.Generic;
using UnityCommon.DebugTools;
using DataTable;
using System;
using CommonEnum;
using ProtoNetWorkMessage;
using Scene;

public class MinMap : MonoBehaviour
{
    [SerializeField]
    private UITexture m_minmap;
    [SerializeField]
    private GameObject m_player;
    [SerializeField]
    private UILabel m_mapname;
    [SerializeField]
    private UILabel m_pos;
    [SerializeField]
    private List<Transform> m_MonsterFlag;
    [SerializeField]
    private List<Transform> m_PlayerFlag;
    [SerializeField]
    private List<Transform> m_NpcFlag;
    [SerializeField]
    private Transform alwaysrun;
    [SerializeField]
    private GameObject mBack;
    [SerializeField]
    private GameObject m_rankingList;
    Transform tplayer;
    /// <summary>
    /// Extra factor on flag offsets on top of the world-to-minimap scale, placing markers 1.25
    /// times farther out than the raw scale would.
    /// </summary>
    float flagScale = 1.25f;
    /// <summary>
    /// Minimap pixels per world unit, set in InitMinMap to width / mapWidth; it stays 1 until that
    /// runs.
    /// </summary>
    float scaleW = 1f;
    float scaleH = 1f;
    /// <summary>
    /// Half the minimap size in pixels, the point the texture offset is measured from.
    /// </summary>
    Vector3 cen;
    float width = 922.0f;
    float height = 922.0f;
    private float mapWidth = 110f;
    private float mapHeight = 110f;
    const float rc = 786f;

    const float rb = 13f;
    const float ra = 28;
    float frametimes = 0.05f;
    Vector3 proPos = Vector3.zero;
    int maxCount;
    /// <summary>
    /// Reassigned by each Update*Pos call to the list the manager returns.
    /// </summary>
    List<MiniPosInfo> poslist = new List<MiniPosInfo>();
    bool ismove;
    Vector3 temp = Vector3.zero;


    [SerializeField]
    private UILabel m_xianValue;
    [SerializeField]
    private GameObject m_pre;
    [SerializeField]
    private GameObject m_grid;
    /// <summary>
    /// Local position of the template entry, used as the top-left origin of the line grid built in
    /// SetLine.
    /// </summary>
    private Vector3 m_startPos;
    float m_SpaceX = 140;
    float m_SpaceY = 80;
    /// <summary>
    /// Pool of created line entries, reused by index; SetLine only adds to it.
    /// </summary>
    List<GameObject> m_PreList = new List<GameObject>();

    void Awake()
    {
        // OnDestroy removes these same three handlers, so both lists must be changed together.
        UIEventManager.instance.AddEvent<int, string>(UIEventEnum.MinMapChange, InitMinMap);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.LineChange, InitLine);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.LineMax, SetLine);
    }

    void Start()
    {
         m_startPos = m_pre.transform.localPosition;
        InitMinMap(GameGlobalData.instance.mapData.m_mapID, SceneGroup.instance.Get(GameGlobalData.instance.mapData.m_mapID));
        InitLine(Helpers.instance.CurrentLines);

        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject,UIAnchorEnum.TopRight);
        m_rankingList.SetActive(RankingListDataManager.isShow);
    }
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<int, string>(UIEventEnum.MinMapChange, InitMinMap);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.LineChange, InitLine);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.LineMax, SetLine);
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate Unity's Time.deltaTime gives the fixed step, so the body runs once
        // per 0.05 seconds of accumulated steps.
        frametimes -= Time.deltaTime;
        if (frametimes >= 0)
            return;

        frametimes = 0.05f;

        if (tplayer != null)
        {
            // The cast truncates toward zero, so 12.9 shows as 12 and -0.5 as 0.
            m_pos.text = string.Format("({0},{1})", (int)tplayer.position.x, (int)tplayer.position.z);
            float x = (float)(scaleW * tplayer.position.x);
            float y = (float)(scaleH * tplayer.position.z);
            // Normalized offset from the minimap centre: with width 922 and mapWidth 110, scaleW
            // is about 8.38, so a player at x 55 maps to 461, equal to cen.x, and X is 0; at x 0,
            // X is -0.5.
            float X = (x - cen.x) / width;
            float Y = (y - cen.y) /height;
            m_minmap.material.SetFloat("_X", X);
            m_minmap.material.SetFloat("_Y", Y);
            // Vector3.Angle only returns 0 to 180, so facings with positive x are mirrored into
            // 180 to 360; facing +x gives 90, then 270, and the arrow is rotated to 225 after the
            // 45-degree offset.
            float tt = Vector3.Angle(tplayer.forward, Vector3.forward);
            tt = tplayer.forward.x > 0 ? 360 - tt : tt;
            m_player.transform.localRotation = Quaternion.Euler(0, 0, tt - 45);

            UpdatePos();
        }
    }

    void InitMinMap(int _mapID, string _name)
    {
        // Set before the config check, so it is updated even when the config is missing.
        tplayer = MainCharacter.instance.m_control.transform;
        m_minmap.mainTexture = Resources.Load("Texture/" + _name) as Texture;
        MapconfigDef data = MapconfigDefManager.instance.GetDataByID(_mapID);
        // On a missing config the texture is still swapped, but sizes and scales stay at their
        // previous values.
        if (data == null)
        {
            DebugHelper.LogError(DebugTypeEnum.Error, "mapconfig is null id:" + _mapID , true);
            return;
        }
        m_mapname.text = Helpers.instance.GetLanguageString(data.m_mapName);
        width = data.m_minMapWidth;
        height = data.m_minMapHight;
        mapWidth = data.m_mapWidth;
        mapHeight = data.m_mapHight;
        m_minmap.width = (int)width;
        m_minmap.height = (int)height;
        m_minmap.material.SetFloat("_Width", width);
        m_minmap.material.SetFloat("_Height", height);

        // Centre and scales are recomputed together here because FixedUpdate reads all three on
        // each refresh.
        cen = new Vector3(width, height, 0) / 2;
        scaleW = (1f * width) / mapWidth;
        scaleH = (1f * height) / mapHeight;
    }

    void UpdatePos()
    {
        var pos = tplayer.position;
        // Each move of more than 0.1 units nudges alwaysrun by 0.1 on every axis with alternating
        // sign, so it shakes between two positions while the player moves and rests when still.
        if (Vector3.Distance(pos, proPos) > 0.1f)
        {
            proPos = pos;

            if (ismove)
            {
                alwaysrun.localPosition += Vector3.one / 10;
                ismove = false;
            }
            else
            {
                alwaysrun.localPosition -= Vector3.one / 10;
                ismove = true;
            }
        }

        poslist.Clear();
        UpdateMonsterPos();
        poslist.Clear();
        UpdatePlayerPos();
        poslist.Clear();
        UpdateNpcPos();
    }

    void UpdateMonsterPos()
    {
        // The argument is 65 minimap pixels expressed in world units; with scaleH 8.38 it is about
        // 7.76.
        poslist = MonsterManager.instance.GetMonsterPos(65f/scaleH);
        maxCount = poslist.Count;
        var pos = tplayer.position;
        // The pool size caps the markers shown: extra positions are dropped and unused flags are
        // hidden.
        for (int i = 0; i < m_MonsterFlag.Count; i++)
        {
            if (i < maxCount)
            {
                // World x and z offsets become flag x and y: a monster 4 units east with scaleW
                // 8.38 sits at about 41.9 on x.
                temp = poslist[i].pos - pos;
                m_MonsterFlag[i].gameObject.SetActive(true);
                m_MonsterFlag[i].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
            }
            else
            {
                m_MonsterFlag[i].gameObject.SetActive(false);
            }
        }
    }

    void UpdatePlayerPos()
    {
        // Same steps as UpdateMonsterPos, using the player manager and the m_PlayerFlag pool.
        poslist = PlayerManager.instance.GetPlayerPos(65f / scaleH);
        maxCount = poslist.Count;
        var pos = tplayer.position;
        for (int i = 0; i < m_PlayerFlag.Count; i++)
        {
            if (i < maxCount)
            {
                temp = poslist[i].pos - pos;
                m_PlayerFlag[i].gameObject.SetActive(true);
                m_PlayerFlag[i].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
            }
            else
            {
                m_PlayerFlag[i].gameObject.SetActive(false);
            }
        }
    }
    void UpdateNpcPos()
    {
        // Same steps again, using the NPC manager and the m_NpcFlag pool.
        poslist = NpcManager.instance.GetNpcPos(65f / scaleH);
        maxCount = poslist.Count;
        var pos = tplayer.position;
        for (int i = 0; i < m_NpcFlag.Count; i++)
        {
            if (i < maxCount)
            {
                temp = poslist[i].pos - pos;
                m_NpcFlag[i].gameObject.SetActive(true);
                m_NpcFlag[i].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
            }
            else
            {
                m_NpcFlag[i].gameObject.SetActive(false);
            }
        }
    }


    void InitLine(int line)
    {
        m_xianValue.text = string.Format(Helpers.instance.GetLanguageString(950178), line);
    }
    void SetLine(int line)
    {

       
        // Everything is hidden first, so after a smaller count only the first line entries stay
        // visible.
        m_PreList.ForEach(x=>x.SetActive(false));


        for (int i = 0; i < line; i++)
        {

            // Existing entries are reactivated with the text they were built with; only newly
            // created ones read m_lineStates.
            if(m_PreList.Count>i)
            { m_PreList[i].SetActive(true); }
            else
            {
                GameObject go = Instantiate(m_pre) as GameObject;
                go.transform.parent = m_grid.transform;
                go.transform.localScale = Vector3.one;
                // The name holds the 1-based line number that ChangeLineCallBack reads back with
                // int.Parse.
                go.name = (i+1).ToString();
                // Three columns: i = 4 gives column 1, row 1, at m_startPos plus (140, -80).
                go.transform.localPosition = m_startPos + new Vector3(i%3 * m_SpaceX, -(i/3) * m_SpaceY, 0);
                string desc = string.Format(Helpers.instance.GetLanguageString(950178), i + 1);
                int state = 0;
                // A line missing from m_lineStates leaves state at 0 and gets the same format as
                // state 0.
                Helpers.instance.m_lineStates.TryGetValue(i + 1, out state);
                // States 0, 1 and 2 wrap the text in one of three localized formats; any other
                // value keeps the plain text.
                switch (state)
                {
                    case 0:
                        desc = string.Format(LanguageManager.instance.GetValueById(1022), desc);
                        break;
                    case 1:
                        desc = string.Format(LanguageManager.instance.GetValueById(1020), desc);
                        break;
                    case 2:
                        desc = string.Format(LanguageManager.instance.GetValueById(1023), desc);
                        break;
                    default:
                        break;
                   
                }
                go.GetComponent<UILabel>().text = desc;
                go.SetActive(true);
                m_PreList.Add(go);
            }
        }
    }
    

    public void ChangeLineCallBack(GameObject sender)
    {
        switch (SceneHelper.s_currentMapType)
        {
            case Map_Type.Tower:
            case Map_Type.Feast:
            case Map_Type.KungFu:
            case Map_Type.SandCityWar:
            case Map_Type.ExorciseDemons:
            case Map_Type.BraveTrials:
            case Map_Type.FamTreasure:
            case Map_Type.TeamTower:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                return;

            case Map_Type.Copy_Map:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950075));
                return;
            case Map_Type.FightLand:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                return;
            case Map_Type.Dreamland_Map:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950076));
                return;
            default:
                // The sender's name must be numeric, as SetLine names entries; int.Parse throws
                // FormatException otherwise.
                int hehe = int.Parse(sender.name);
                // Choosing the current line only posts a message; any other line starts the scene
                // change, stores the target in NextLines and hides the grid.
                if (hehe.Equals(Helpers.instance.CurrentLines))
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950077));
                    return;
                }
                else
                {
                    SceneHelper.ChangeSceneByLine();
                    Helpers.instance.NextLines = hehe;
                    m_grid.SetActive(false);
                }
                break;
        }
    }
    public void OpenLineCallBack(GameObject sender)
    {

        // The sender is the panel being toggled; the map-type checks apply only when opening it,
        // so an open panel can always be closed.
        bool boo = sender.activeSelf;
        if (!boo)
        {
            switch (SceneHelper.s_currentMapType)
            {
                case Map_Type.Tower:
                case Map_Type.Feast:
                case Map_Type.KungFu:
                case Map_Type.SandCityWar:
                case Map_Type.ExorciseDemons:
                case Map_Type.BraveTrials:
                case Map_Type.FamTreasure:
                case Map_Type.TeamTower:
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                    return;

                case Map_Type.Copy_Map:
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950075));
                    return;
                case Map_Type.FightLand:
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                    return;
                case Map_Type.Dreamland_Map:
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950076));
                    return;

            }
        }
        sender.SetActive(!boo);
        // The line list is requested from the map server only while LinesMax is 0.
        if (!boo && Helpers.instance.LinesMax.Equals(0))
        {
            c2gs_get_lines proto = new c2gs_get_lines();
            MapServer.instance.Send(proto, GameCode.cmd_c2gs_get_lines);
        }
    }
    /// <summary>
    /// Direction of the next back tween: true plays forward, false plays in reverse.
    /// </summary>
    private bool b = true;
    public void BackCallBack(GameObject sender)
    {
        TweenPosition tw = sender.GetComponent<TweenPosition>();
        if (tw != null)
        {
            // b flips only when the tween finishes, so a click during a running tween plays the
            // same direction again; the finish callback is set again on each click.
            tw.SetOnFinished(() =>
            {
                b = !b;
            });

            tw.Play(b);
        }
    }
    public void ShowMapUI()
    {
        // Same map-type check as the side buttons: FightLand, Tower and TeamTower maps block the
        // full map.
        switch (SceneHelper.s_currentMapType)
        {
            case Map_Type.FightLand:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950074));
                return;
            case Map_Type.Tower:
            case Map_Type.TeamTower:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
                return;
            default:
                UIManager.instance.OpenUI<UIMap>(PanelShowStyle.Nomal);
                break;
        }
    }
}

/// <summary>
/// Holds a world position and a byte type; only pos is read in this file.
/// </summary>
public class MiniPosInfo
{
    public Vector3 pos;
    public byte type;
    public MiniPosInfo(Vector3 p,byte type)
    {
        pos = p;
        this.type = type;
    }
}
