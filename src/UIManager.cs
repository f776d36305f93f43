/*
 * Keeps one instance of each UI panel in a table keyed by name, creates a panel the first time it
 * is opened or closed, and shows or hides it either at once or with an NGUI scale or slide tween.
 * Every open and close passes through BeginShowPanel, which finds or creates the panel, updates
 * shielding and click checking for shielding panels, and then dispatches on the show style. When a
 * panel finishes closing, CheakRecaver looks it up in the link table filled by PushRelevan and
 * reopens the linked panel once. Separately, PushState saves the active flag of every known panel
 * plus the root state, and RevertState pops and reapplies the latest snapshot.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using System;

using UnityCommon;



/// <summary>

/// UI管理器

/// </summary>

public class UIManager : SingleInstance.SingleInstance<UIManager>

{

    /// <summary>
    /// Keys are the type's full name for generic calls or the caller's string for string calls;
    /// values are the panel components. Entries are added on a panel's first open or close and
    /// leave only through DelUI, DelAllUI or DelAllUIExcept.
    /// </summary>
    private Hashtable m_table;//ui字典

    /// <summary>
    /// Each entry is one PushState snapshot; RevertState pops the newest, so nested pushes unwind
    /// last-in, first-out.
    /// </summary>
    private Stack<UIShowState> m_stateStack;//状态栈 用于UI状态的存储与回复

    /// <summary>
    /// Keyed by the panel whose close triggers the restore, with the panel to show as the value.
    /// Each key holds one target, and CheakRecaver consumes it.
    /// </summary>
    private Dictionary<IUIPanel , IUIPanel> m_relevanStack;//关联栈 用于关闭本UI后 恢复之前UI的显示



    public UIManager()

    {

        m_table = new Hashtable();
        m_stateStack = new Stack<UIShowState>();

        m_relevanStack = new Dictionary<IUIPanel, IUIPanel>();
         
    }





    #region 添加关联

    /// <summary>

    /// 关联 在T关闭后 W显示 恢复

    /// </summary>

    /// <typeparam name="T"></typeparam>

    /// <typeparam name="W"></typeparam>

    public void PushRelevan<T, W>()

        where T : MonoBehaviour, IUIPanel

        where W : MonoBehaviour, IUIPanel

    {

        // Same key that BeginShowPanel<T> uses, so the link points at the instance OpenUI<T>
        // returns.
        string nameT = typeof(T).ToString();

        string nameW = typeof(W).ToString();



        // Both panels must already have been created by an earlier open or close; otherwise
        // nothing is linked and no error is reported.
        if (!m_table.ContainsKey(nameT) || !m_table.ContainsKey(nameW))

        {

            return;

        }



        IUIPanel relevanPanel = m_table[nameT] as IUIPanel;

        IUIPanel targetPanle = m_table[nameW] as IUIPanel;

        // A panel has one pending link until it closes and CheakRecaver removes it; linking it
        // again, as after a state revert closed it, replaces the old link.
        m_relevanStack[relevanPanel] = targetPanle;

    }

    /// <summary>
    /// Names here match those passed to OpenUI(string); they share table entries with generic calls
    /// only when the string equals the type's full name.
    /// </summary>
    public void PushRelevan(string panelname, string panelnameW)

    {

        if (!m_table.ContainsKey(panelname) || !m_table.ContainsKey(panelnameW))

        {

            return;

        }

        IUIPanel relevanPanel = m_table[panelname] as IUIPanel;

        IUIPanel targetPanle = m_table[panelnameW] as IUIPanel;

        // Same rule as the generic overload: both names must already be in the table and a second
        // link for the same panel replaces the first.
        m_relevanStack[relevanPanel] = targetPanle;

    }

    #endregion

    #region 新接口



    /// <summary>
    /// The first call creates the panel. With the slide styles, Show runs only when the tween ends,
    /// so the returned panel may not be shown yet.
    /// </summary>
    public T OpenUI<T>(PanelShowStyle _style = PanelShowStyle.Nomal)

        where T : MonoBehaviour, IUIPanel

    {

        T t = BeginShowPanel<T>(true, _style);
        return t;

    }

    public IUIPanel OpenUI(string panleName, PanelShowStyle _style = PanelShowStyle.Nomal)

    {

        IUIPanel t = BeginShowPanel(panleName, true, _style);
        return t;

    }


    /// <summary>
    /// The snapshot is taken before T opens, so a later RevertState restores the screen as it was
    /// without T.
    /// </summary>
    public T OpenUIPushState<T>(PanelShowStyle _style = PanelShowStyle.Nomal)

        where T : MonoBehaviour, IUIPanel

    {

        PushState();

        T t = BeginShowPanel<T>(true, _style);

        return t;

    }
     
    /// <summary>
    /// A panel that was never opened is still created by BeginShowPanel before being hidden.
    /// </summary>
    public void CloseUI<T>(PanelShowStyle _style = PanelShowStyle.Nomal)

        where T : MonoBehaviour, IUIPanel
    {

        BeginShowPanel<T>(false, _style);
    }

    /// <summary>
    /// The revert only sets active flags of panels recorded in the popped snapshot. It does not
    /// call Show or Hide.
    /// </summary>
    public void CloseUIPopState<T>(PanelShowStyle _style = PanelShowStyle.Nomal)
        where T : MonoBehaviour, IUIPanel

    {
        BeginShowPanel<T>(false, _style);

        RevertState();
    }

    public void CloseAllUI()
    {
        // Panels to keep are matched on Unity's Object.ToString form "name (Type)", so both the
        // GameObject name and the component type must match.
        foreach (DictionaryEntry dic in m_table)
        {

            IUIPanel t = dic.Value as IUIPanel;
            if (t != null)
            {
                if (!t.ToString().Equals("UIMain (UIMain)") && !t.ToString().Equals("UIMessage (UIMessage)") && !t.ToString().Equals("UILoading (UILoading)") && !t.ToString().Equals("UIGuide (UIGuide)") && !t.ToString().Equals("MarqueeOther (UIMarqueeOther)") && !t.ToString().Equals("Marquee (UIMarquee)") && !t.ToString().Equals("UIFairyland (UIcopyFairyland)") && !t.ToString().Equals("UICopyInterFace (UICopyInfoFace)") && !t.ToString().Equals("UIGuide (UIGuide)") && !t.ToString().Equals("Loading (UILoading)") && !t.ToString().Equals("FightingChange (UIFightingChange)") && !t.ToString().Equals("UIOfflineReward (UIOfflineReward)") && !t.ToString().Equals("UIPurgatorySuccess (UIPurgatorySuccess)") && !t.ToString().Equals("UIPurgatoryFail (UIPurgatoryFail)") )
                {
                    // Hides directly rather than through ShowNormal, so CheakRecaver does not run
                    // and no linked panel reappears; all links are dropped below anyway.
                    if (t.GetGameObject().activeSelf)
                    {
                        t.Hide();
                        t.GetGameObject().SetActive(false);
                    }
                    // Matches the value BeginShowPanel sets when closing a shielding panel. This
                    // check runs even for shielding panels that were already inactive.
                    if (t.IsShield())
                    {
                        if (!SingleInstance.MonoSingleInstance<ClickCheck>.instance.NeedCheck)
                        {
                            SingleInstance.MonoSingleInstance<ClickCheck>.instance.NeedCheck = true;
                        }
                    }


                }
            }

        }
        m_relevanStack.Clear();
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShowBg(false);
    }

    public void DelUI<T>()
        where T : MonoBehaviour, IUIPanel
    {
        string nameT = typeof(T).ToString();
        if (m_table.ContainsKey(nameT))
        {
            MonoBehaviour t = m_table[nameT] as MonoBehaviour;
            // Unity's bool conversion skips a component whose object is already destroyed.
            if (t)
            {
                GameObject.Destroy(t.gameObject);
            }

            // The panel is read before its entry is removed so links can be matched against it by
            // reference, whether it is the closing side or the target.
            IUIPanel deleted = m_table[nameT] as IUIPanel;
            // Keys are collected first because removing from a Dictionary during its foreach would
            // throw.
            List<IUIPanel> staleLinks = new List<IUIPanel>();
            foreach (KeyValuePair<IUIPanel, IUIPanel> kv in m_relevanStack)
            {
                if (kv.Key == deleted || kv.Value == deleted)
                {
                    staleLinks.Add(kv.Key);
                }
            }
            foreach (IUIPanel key in staleLinks)
            {
                m_relevanStack.Remove(key);
            }

            m_table.Remove(nameT);
            Resources.UnloadUnusedAssets();
        }
    }
    public void DelAllUI()
    {
        // Links and saved states are left as they are; RevertState's ContainsKey check skips names
        // of panels removed here.
        foreach (DictionaryEntry dic in m_table)
        {
            MonoBehaviour t = dic.Value as MonoBehaviour;
            if (t)
            {
                GameObject.Destroy(t.gameObject);
            }
        }
        m_table.Clear();
        Resources.UnloadUnusedAssets();
    }
    public void DelAllUIExcept<T>()
        where T : MonoBehaviour, IUIPanel
    {
        // Entries are stored under Type.ToString, so the same full name is used here to find the
        // panel that survives.
        string exceptTypeName = typeof(T).ToString();

        // A one-slot holder for the survivor. The Hashtable cannot be changed while it is being
        // enumerated, so it is cleared afterwards and the survivor is added back.
        MonoBehaviour[] remainUI = new MonoBehaviour[1];
        foreach (DictionaryEntry dic in m_table)
        {
            if ((string)dic.Key == exceptTypeName)
            {
                remainUI[0] = dic.Value as MonoBehaviour;
            }
            else
            {

                MonoBehaviour t = dic.Value as MonoBehaviour;
                if (t)
                {
                    GameObject.Destroy(t.gameObject);
                }
            }
        }
        // delete all
        m_table.Clear();

        // recovery remain
        if (remainUI[0] != null)
        {
            // If T was never created, the table ends up empty.
            m_table.Add(exceptTypeName, remainUI[0]);
        }
        Resources.UnloadUnusedAssets();
    }
    public T GetUI<T>()
       where T : MonoBehaviour, IUIPanel
    {
        string nameT = typeof(T).ToString();
        if (!m_table.ContainsKey(nameT))
        {
            return null;
        }
        // Also returns null if the stored value is not a T.
        return m_table[nameT] as T;
    }

    public void OpenUIByName(string panelName)
    {

        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
        object o = assembly.CreateInstance(panelName);
    }

    /// <summary>
    /// 通知显示界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    private T BeginShowPanel<T>(bool Isopen, PanelShowStyle _style = PanelShowStyle.Nomal) where T : MonoBehaviour, IUIPanel
    {
        string nameT = typeof(T).ToString();



        // 是否已存在此界面
        IUIPanel t = m_table[nameT] as IUIPanel;
        GameObject gameObject = null;


        // Hashtable's indexer gives null for a missing key, so reading t before this check does
        // not throw. The else branch then replaces t with the new panel.
        if (m_table.ContainsKey(nameT))
        {
            if (t != null)
            {
                gameObject = t.GetGameObject();
            }

        }
        else
        {
            // The entry is added before any show logic runs, so a close issued while the open
            // tween is still playing finds the same instance.
            T tempPanel = GameUnitCreater.CreateGameUnit<T>();
             
            m_table.Add(nameT, tempPanel);
            t = tempPanel as IUIPanel;
            gameObject = tempPanel.gameObject;

        }

        // Opening a shielding panel calls ShieldAllUI(false) and sets NeedCheck to false; closing
        // one passes true to both.
        if (t.IsShield())
        {
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(!Isopen);

            SingleInstance.MonoSingleInstance<ClickCheck>.instance.NeedCheck = !Isopen;
        }

        // For a style with no case, the panel may already have been created and shielding changed,
        // but its object is neither shown nor hidden.
        switch (_style)
        {
            case PanelShowStyle.Nomal:
                ShowNormal(t, gameObject, Isopen);

                break;
            case PanelShowStyle.CenterScaleBigNomal:
                ShowCenterScaleBigNomal(t, gameObject, Isopen);
                break;

            case PanelShowStyle.UpToSlide:
                ShowTopDownToSlide(t, gameObject, true, Isopen);
                break;
                 
            case PanelShowStyle.DownToSlide:
                ShowTopDownToSlide(t, gameObject, false ,Isopen);
                break;
            case PanelShowStyle.LeftToSlide:
                ShowLeftRigthToSlide(t, gameObject ,false ,Isopen);
                break;

            case PanelShowStyle.RightToSlide:
                ShowLeftRigthToSlide(t, gameObject ,true , Isopen);
                break;
            default:
                break;
        }
         

        return t as T;
    }
    /// <summary>
    /// Unlike the generic version, this returns null without adding an entry when the creator makes
    /// nothing for the name.
    /// </summary>
    private IUIPanel BeginShowPanel(string panleName, bool Isopen, PanelShowStyle _style = PanelShowStyle.Nomal)
    {
        string nameT = panleName;

        // 是否已存在此界面
        IUIPanel t = m_table[nameT] as IUIPanel;
        GameObject gameObject = null;


        if (m_table.ContainsKey(nameT))
        {
            if (t != null)
            {
                gameObject = t.GetGameObject();
            }

        }
        else
        {
            Component tempPanel = GameUnitCreater.CreateGameUnit(panleName);
            if (tempPanel == null)
                return null;
            
            m_table.Add(nameT, tempPanel);
            t = tempPanel as IUIPanel;
            gameObject = tempPanel.gameObject;

        }

        if (t.IsShield())
        {
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(!Isopen);

            SingleInstance.MonoSingleInstance<ClickCheck>.instance.NeedCheck = !Isopen;
        }

        switch (_style)
        {
            case PanelShowStyle.Nomal:
                ShowNormal(t, gameObject, Isopen);

                break;
            case PanelShowStyle.CenterScaleBigNomal:
                ShowCenterScaleBigNomal(t, gameObject, Isopen);
                break;

            case PanelShowStyle.DownToSlide:
                ShowTopDownToSlide(t, gameObject, false, Isopen);
                break;

            case PanelShowStyle.LeftToSlide:
                ShowLeftRigthToSlide(t, gameObject, false, Isopen);
                break;

            case PanelShowStyle.RightToSlide:
                ShowLeftRigthToSlide(t, gameObject, true, Isopen);
                break;

            case PanelShowStyle.UpToSlide:
                ShowTopDownToSlide(t, gameObject, true , Isopen);
                break;
            default:
                break;
        }


        return t;
    }




    /// <summary>
    /// Called with the panel that has just closed. If it has a link, the target is reopened and the
    /// link is removed, so each link fires once.
    /// </summary>
    void CheakRecaver(IUIPanel _sender)

    {

        if (m_relevanStack.Count > 0 && m_relevanStack.ContainsKey(_sender))

        {

            IUIPanel panle = m_relevanStack[_sender];

            // Uses the same values as opening a shielding panel through BeginShowPanel, since the
            // target is reopened here without going through it.
            if (panle.IsShield())
            {
                SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(false);

                SingleInstance.MonoSingleInstance<ClickCheck>.instance.NeedCheck = false;
            }

            // The listed panels come back with the scale tween and raise BottomBtns with true and
            // no callback; any other target is shown and activated at once.
            if (panle.ToString().Equals("UIMainCharacter (UIMainCharacter)") || panle.ToString().Equals("UISkill (UISkill)") || panle.ToString().Equals("UIForge (UIForge)") || panle.ToString().Equals("UIAuctionHouse (UIAuctionHouse)")||panle.ToString().Equals("UIWing (UIWing)")||panle.ToString().Equals("UISocial (UISocial)")||panle.ToString().Equals("UIGuild (UIGuild)")||panle.ToString().Equals("UICamp (UICamp)"))
            {
                ShowCenterScaleBigNomal(panle, panle.GetGameObject(), true);
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);
            }
            else
            {
                panle.Show();
                panle.GetGameObject().SetActive(true);
            }
             


            // After this, closing the same panel again restores nothing unless PushRelevan links
            // it again.
            m_relevanStack.Remove(_sender);

        }

    }

    /// <summary>
    /// On close the object is deactivated and hidden before the link check, so a linked panel
    /// reappears within the same call.
    /// </summary>
    protected void ShowNormal(IUIPanel _sender, GameObject _senderObj, bool isopen)
    {
        if (isopen)
        {
            _senderObj.SetActive(true);
            _sender.Show();
        }
        else
        {
            _senderObj.SetActive(false);
            _sender.Hide();

            CheakRecaver(_sender);
        }
    }
    protected void ShowCenterScaleBigNomal(IUIPanel _sender, GameObject _senderObj, bool isopen)
    {
        TweenScale tweenScale = _senderObj.GetComponent<TweenScale>();
        if (tweenScale == null)
        {
            tweenScale = _senderObj.AddComponent<TweenScale>();
        }

        tweenScale.enabled = true;

        // The tween is reset before from and to are set, so every call runs the full 0.3 s
        // forward. Opening scales 0 to 1, and closing swaps the ends to scale 1 to 0.
        tweenScale.ResetToBeginning();

        if (isopen)
        {
            tweenScale.from = Vector3.zero;
            tweenScale.to = Vector3.one;
            _sender.Show();

        }
        else
        {
            tweenScale.to = Vector3.zero;
            tweenScale.from = Vector3.one;
            _sender.Hide();
        }

        tweenScale.duration = 0.3f;
        tweenScale.method = UITweener.Method.EaseInOut;

        // SetOnFinished replaces any callback left from an earlier open or close. On close, the
        // linked panel is restored when the shrink ends, 0.3 s later, and only then is this object
        // deactivated.
        tweenScale.SetOnFinished(delegate ()
        {

            if (isopen)
            {
                _senderObj.SetActive(true);
            }
            else
            {
                CheakRecaver(_sender);
                _senderObj.SetActive(false);

            }

        });

        // A tween only runs on an active object, so the object is activated even when closing.
        NGUITools.SetActive(_senderObj, true);

        tweenScale.Play(true);

    }

    /// <summary>
    /// Opening plays forward from the offscreen point to zero. Closing plays the same tween in
    /// reverse. For example, LeftToSlide opens from (-1920, 0, 0) to (0, 0, 0) over 0.5 s, and
    /// closing moves it from zero back to (-1920, 0, 0).
    /// </summary>
    protected void ShowLeftRigthToSlide(IUIPanel _sender, GameObject _senderObj , bool IsRight ,bool isopen)

    {
        
        TweenPosition tweenPos = _senderObj.GetComponent<TweenPosition>();

        if (tweenPos == null)
        {
            tweenPos = _senderObj.AddComponent<TweenPosition>();
        }
        if (!IsRight)

        {

            tweenPos.from = new Vector3(-1920f, 0f, 0f);

        }

        else

        { 

            tweenPos.from = new Vector3(1920f, 0f, 0f);

        }

        tweenPos.to = Vector3.zero;

        tweenPos.duration = 0.5f;

        tweenPos.method = UITweener.Method.EaseInOut;


        // Show and Hide wait for the tween to finish. After sliding out, the object stays active,
        // so PushState records it as active.
        tweenPos.SetOnFinished(delegate ()
        {

            if (isopen)

            {
                _sender.Show();
            }

            else

            {

                _sender.Hide();

                CheakRecaver(_sender);
            }

        });



        NGUITools.SetActive(_senderObj, true);
         
        // There is no ResetToBeginning here, so a close started during an open tween reverses from
        // the current position.
        tweenPos.Play(isopen);
    }

    /// <summary>
    /// Same as the horizontal slide but on y: IsTop starts from (0, 1080, 0), otherwise from (0,
    /// -1080, 0).
    /// </summary>
    protected void ShowTopDownToSlide(IUIPanel _sender, GameObject _senderObj, bool IsTop, bool isopen)

    {

        TweenPosition tweenPos = _senderObj.GetComponent<TweenPosition>();



        if (tweenPos == null)
        {
            tweenPos = _senderObj.AddComponent<TweenPosition>();
        }
        if (!IsTop)

        {

            tweenPos.from = new Vector3(0f, -1080f, 0f);

        }

        else

        {

            tweenPos.from = new Vector3(0f, 1080f, 0f);

        }

        tweenPos.to = Vector3.zero;

        tweenPos.duration = 0.5f;

        tweenPos.method = UITweener.Method.EaseInOut;



        tweenPos.SetOnFinished(delegate ()
        {

            if (isopen)

            {

                _sender.Show();

            }

            else

            {

                _sender.Hide();

                CheakRecaver(_sender);
            }

        });



        NGUITools.SetActive(_senderObj, true);

        tweenPos.Play(isopen);

    }


    #endregion

    #region 已弃用

    public T Open<T>(PanelShowStyle _style = PanelShowStyle.Nomal)
     where T : MonoBehaviour, IUIPanel
    {
        return null;
    }
    /// <summary>
    /// U, isActiveRoot and isSetting are ignored; only the style is passed on.
    /// </summary>
    public T Open<T, U>(bool isActiveRoot, bool isSetting = true , PanelShowStyle _style = PanelShowStyle.Nomal)
         where T : MonoBehaviour, IUIPanel
        where U : MonoBehaviour, IUIPanel
    {

        return OpenUI<T>(_style);


    }


    public void Close<T>(PanelShowStyle _style = PanelShowStyle.Nomal)
        where T : MonoBehaviour, IUIPanel
    {

        CloseUI<T>(_style);

    }

    #endregion

    #region 状态栈 接口
    /// <summary>
    /// Example: with A active and B inactive, pushing records {A: true, B: false}. After opening B
    /// and then C, RevertState sets A active and B inactive, and leaves C active because C was not
    /// in the snapshot.
    /// </summary>
    public void PushState()
    {
        UIShowState state = new UIShowState();

        foreach (DictionaryEntry dic in m_table)
        {
            string keyName = dic.Key as string;
            IUIPanel t = m_table[keyName] as IUIPanel;
            GameObject gameObject = t.GetGameObject();

            bool isActive = gameObject.activeSelf;
            state.AddPanelState(keyName, isActive);

        }
        // 界面根 状态
        Dictionary<GameObject, bool> rootdic = SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.GetInstance().GetState();
        // The root objects' active states are saved alongside the panels, and RevertState passes
        // them back to SetState.
        state.AddRootState(rootdic);

        //压入状态栈
        m_stateStack.Push(state);
    }

    public int GetStateLength()
    {
        return m_stateStack.Count;
    }
    /// <summary>
    /// Reapplies only the active flags. It does not call Show or Hide, play tweens, fire links or
    /// change shielding.
    /// </summary>
    public void RevertState()
    {
        if (m_stateStack.Count == 0)
        {
            // didn't have any record
            // nothing need to do , just return
            return;
        }

        // 弹出状态栈栈顶状态
        UIShowState uishowstate = m_stateStack.Pop();
        Dictionary<string, bool> dic = uishowstate.GetPanel();

        //恢复之前的状态
        foreach (KeyValuePair<string, bool> kv in dic)
        {
            // Names of panels deleted since the push are skipped.
            if (m_table.ContainsKey(kv.Key))
            {
                IUIPanel t = m_table[kv.Key] as IUIPanel;
                t.GetGameObject().SetActive(kv.Value);
            }

        }

        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.SetState(uishowstate.GetRoot());
    }
    /// <summary>
    /// Drops every snapshot without applying any of them.
    /// </summary>
    public void ClearState()
    {
        m_stateStack.Clear();
    }
    #endregion

    /// <summary>
    /// UI状态类
    /// </summary>
    private class UIShowState
    {
        /// <summary>
        /// Keys are the same strings as the manager's table keys.
        /// </summary>
        private Dictionary<string, bool> m_panelShowState;
        private Dictionary<GameObject, bool> m_rootShowState;


        public UIShowState()

        {

            m_panelShowState = new Dictionary<string, bool>();

            // Stays null until AddRootState, which PushState always calls.
            m_rootShowState = null;

        }



        public void AddPanelState(string name, bool b)

        {

            // A repeated name overwrites the earlier flag.
            if (m_panelShowState.ContainsKey(name))

                m_panelShowState[name] = b;

            else

                m_panelShowState.Add(name, b);

        }
        public void AddRootState(Dictionary<GameObject, bool> state)
        {
            m_rootShowState = state;
        }
        public Dictionary<string, bool> GetPanel()

        {

            // Returns the dictionary this state holds, not a copy made here.
            return m_panelShowState;

        }
        public Dictionary<GameObject, bool> GetRoot()
        {
            return m_rootShowState;
        }
    }

}
