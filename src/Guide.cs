/*
 * Runs a step-by-step tutorial overlay: it reacts to events that show the next step or end the
 * current one, reads the step index and layout values from the shared UGuideData singleton, and
 * places a finger pointer, highlight box, arrow and description label around a target control. For
 * most steps the target is looked up by path in a coroutine that retries every frame until it
 * exists, then moves it to the "Guide" layer and hooks the player action that finishes the step.
 * Finishing a step puts the target and open popups back on the "UI" layer, removes the handlers
 * and components that were added, and asks the guide data to end the step and trigger the next.
 * TriggerTrans and SkillSlots carry the current target from setup to teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityCommon;
using UnityEngine;
using SingleInstance;
using UICommon;

public class Guide : MonoBehaviour
{
    /// <summary>
    /// Full-screen dimming sprite. SetBlackBox resets its position and scale and tints it, and its
    /// clicks go to BlackCallBack.
    /// </summary>
    [SerializeField]
    protected GameObject BlackBox;

    /// <summary>
    /// Panel shown only in step 1. Its child "BeginBtn" becomes the trigger for that step.
    /// </summary>
    [SerializeField]
    protected GameObject Birth;

    /// <summary>
    /// Pointer placed from the step's offsets. SetBox positions the highlight box, arrow and label
    /// from this object's position, so the finger has to be placed first.
    /// </summary>
    [SerializeField]
    protected GameObject Finger;

    /// <summary>
    /// Highlight frame chosen when the step's BoxType is 1.
    /// </summary>
    [SerializeField]
    protected UISprite SquareBox;

    /// <summary>
    /// Highlight frame chosen when the step's BoxType is 2. Any other BoxType leaves both frames
    /// hidden.
    /// </summary>
    [SerializeField]
    protected UISprite RoundBox;

    /// <summary>
    /// Arrow between the highlight box and the label. SetBox flips it to point toward whichever
    /// side the box is on.
    /// </summary>
    [SerializeField]
    protected UISprite ArrowsBox;

    [SerializeField]
    protected UILabel DescLabel;

    [SerializeField]
    protected UISprite MoveGuide;

    /// <summary>
    /// Background behind DescLabel. SetDesc sizes it from the label and copies the label's pivot.
    /// </summary>
    [SerializeField]
    protected UISprite mLabelSprite;

    /// <summary>
    /// Panel for step 2. Its UseBtn closes it and moves the tutorial on.
    /// </summary>
    [SerializeField]
    protected GameObject NewGoods;
    [SerializeField]
    protected UILabel GoodsLabel;
    [SerializeField]
    protected UISprite GoodsIcon;
    [SerializeField]
    protected GameObject UseBtn;

    /// <summary>
    /// Text on the step 2 panel, filled from pay and rebate counts.
    /// </summary>
    [SerializeField]
    protected UILabel Neicefanli;

    /// <summary>
    /// Control the current step waits on. Step 1 sets it from Birth, and WaitTrans fills it through
    /// CheakPos. OnPress, OnPressTrue and OverGuide clear it. While it is non-null, Update keeps it
    /// on the "Guide" layer.
    /// </summary>
    private Transform TriggerTrans;

    private Item UseItem;

    /// <summary>
    /// Skill slot container, looked up only in step 15. It is put back on the "UI" layer and
    /// cleared when that step ends.
    /// </summary>
    private Transform SkillSlots;

    /// <summary>
    /// Path looked up in step 15, then moved onto the "Guide" layer together with the target.
    /// </summary>
    private string SkillSlotsPath = "Anchor(Center)/UISkill/UISkill(Clone)/SkillSlots/Slots";

    /// <summary>
    /// WaitTrans compares the step's Pos with this and the next paths to decide which containers to
    /// open before hooking the target.
    /// </summary>
    private string MissionPath = "Anchor(Left)/Mission_Party/MissionInterFace/Scroll List/List/Button";

    private string TopRightButtonPath = "TopRightButtons";

    private string HpMpPath = "Anchor(Bottom)/HpMp/back";

    private string AutoFightPath = "Anchor(Right)/RightButtons/GJ(Button)";

    /// <summary>
    /// Current aspect ratio divided by 16:9, computed in Start. A 16:9 screen gives 1.0. A 4:3
    /// screen gives 1.333 / 1.778 = 0.75, which is below the 0.79999 threshold in WaitTrans, so the
    /// overlay is shrunk.
    /// </summary>
    private float scaleheight;

    private void Awake()
    {
        // These registrations are mirrored by the removals in OnDestroy. Without that, the event
        // manager would keep calling a destroyed component.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TriggerNextGuide, ShowGuide);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.OverGuide, OverGuide);
    }

    // Use this for initialization
    void Start ()
    {
        // NGUI routes UseBtn and BlackBox clicks to the local handlers. Plain assignment replaces
        // any click handler already set on them.
        UIEventListener.Get(UseBtn).onClick = UseBtnCallBack;
        UIEventListener.Get(BlackBox).onClick = BlackCallBack;
        transform.localPosition = new Vector3(0, 0, -1000);

        // Example: 1920x1080 gives 1.778 / 1.778 = 1.0. 1024x768 gives 1.333 / 1.778 = 0.75.
        float _defSwidth = (float)16.0 / (float)9.0;
        float _curSwidth = (float)Screen.width / (float)Screen.height;
        scaleheight = _curSwidth / _defSwidth;
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TriggerNextGuide, ShowGuide);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.OverGuide, OverGuide);
        // The GuideSkillSlot handler is registered only in step 15 (in CloneTrans), so it is
        // removed only when that step is current.
        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
        {
            SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.GuideSkillSlot, OnPressTrue);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // These are re-applied every frame, so the overlay, the current target and a visible
        // common hint stay on the "Guide" layer even if other code changes their layer after the
        // step has started.
        if (gameObject != null && gameObject.layer != LayerMask.NameToLayer("Guide"))
        {
            gameObject.layer = LayerMask.NameToLayer("Guide");
        }
        if (TriggerTrans != null && TriggerTrans.gameObject != null && 
            TriggerTrans.gameObject.layer != LayerMask.NameToLayer("Guide"))
        {
            TriggerTrans.gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
        }
        if (SingleInstance<UIManager>.instance.GetUI<UICommonHint>() != null &&
            SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.activeSelf)
        {
            SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
        }

    }

    /// <summary>
    /// Handler for TriggerNextGuide. It first hides every overlay piece so nothing from the
    /// previous step stays visible, then branches on CurrentIndex. Step 1 uses the local Birth
    /// panel, step 2 the rebate panel, and step 8 shows nothing. Any other step with a non-empty
    /// Pos waits for its target in WaitTrans.
    /// </summary>
    private void ShowGuide()
    {
        SquareBox.gameObject.SetActive(false);
        RoundBox.gameObject.SetActive(false);
        Finger.SetActive(false);
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.androidControl.Begin();
        Birth.SetActive(false);
        MoveGuide.gameObject.SetActive(false);
        NewGoods.SetActive(false);
        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(1))
        {
            Birth.SetActive(true);
            // Unlike other steps, the step 1 target is a child of this overlay, so it is found at
            // once with no coroutine.
            TriggerTrans = Birth.transform.FindChild("BeginBtn").transform;
            UIEventListener.Get(TriggerTrans.gameObject).onClick += OnPress;
            // SetFinger must run before SetBox, because SetBox derives the box position from
            // Finger's localPosition.
            SetBlackBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Alpha);
            SetFinger(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetX, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetY);
            SetBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxType, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxWidth, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxHight);
            SetDesc(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Desc);
        }
        else if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(2))
        {
            // With no payments, step 2 is skipped. The guide data is asked for the next step and
            // nothing is shown.
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.Pay_Count.Equals(0))
            {
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide();
                return;
            }
            NewGoods.SetActive(true);
            // Literal "/n" sequences in the language string become real line breaks. The format
            // arguments are {0} Pay_Count, {1} Pay_Count*10, {2} Rebate_Count and {3}
            // Pay_Count*10. For example, Pay_Count 5 gives 5, 50, the rebate count, and 50.
            string text = SingleInstance<Helpers>.instance.GetLanguageString(80000100).Replace("/n", "\n");
            Neicefanli.text = string.Format(text, 
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.Pay_Count,
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.Pay_Count * 10,
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.Rebate_Count,
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.Pay_Count * 10
                );
            SetBlackBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Alpha);
            SetFinger(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetX, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetY);
            SetBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxType, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxWidth, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxHight);
            SetDesc(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Desc);
        }
        else if (!UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(8))
        {
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Pos != string.Empty)
            {
                // The target may not exist yet, for example while its window is still being built,
                // so it is polled for instead of looked up once.
                StartCoroutine(WaitTrans(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Pos));
            }
        }

    }

    /// <summary>
    /// The box is placed at Finger plus (-56, 68). Because SetFinger adds (56, -68), the box centre
    /// lands exactly on the step's (OffsetX, OffsetY). For OffsetX 100 and OffsetY -50, the finger
    /// sits at (156, -118) and the box at (100, -50).
    /// </summary>
    private void SetBox(int type, int width, int hight)
    {
        SquareBox.gameObject.SetActive(false);
        RoundBox.gameObject.SetActive(false);
        UISprite sprite = null;
        if (type.Equals(1))
        {
            sprite = SquareBox;
        }
        else if (type.Equals(2))
        {
            sprite = RoundBox;
        }
        if (sprite != null)
        {
            sprite.transform.localPosition = Finger.transform.localPosition + new Vector3(-56, 68, 0);
            sprite.width = width;
            sprite.height = hight;
            Vector3 _temp = sprite.transform.localPosition;
            // The arrow and label sit on the side facing x = 0. A box on the left half gets them
            // to its right, and a box on the right half gets them to its left.
            if (_temp.x < 0)
            {
                // The 180 degree turn about Y mirrors the arrow. The box centre is offset by half
                // its width (integer division) to the right, and the label, pivoted left, starts
                // one arrow width further on.
                ArrowsBox.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                ArrowsBox.pivot = UIWidget.Pivot.Right;
                ArrowsBox.transform.localPosition = new Vector3(sprite.transform.localPosition.x + sprite.width / 2,
                    sprite.transform.localPosition.y, sprite.transform.localPosition.z);
                DescLabel.pivot = UIWidget.Pivot.Left;
                DescLabel.transform.localPosition = ArrowsBox.transform.localPosition + new Vector3(ArrowsBox.width, 0, 0);
            }
            else
            {
                ArrowsBox.transform.localRotation = Quaternion.Euler(Vector3.zero);
                ArrowsBox.pivot = UIWidget.Pivot.Right;
                // Example: a box at x 100 with width 200 puts the arrow at x 0, and the
                // right-pivoted label ends at 0 minus the arrow width.
                ArrowsBox.transform.localPosition = new Vector3(sprite.transform.localPosition.x - sprite.width / 2,
                    sprite.transform.localPosition.y, sprite.transform.localPosition.z);
                DescLabel.pivot = UIWidget.Pivot.Right;
                DescLabel.transform.localPosition = ArrowsBox.transform.localPosition + new Vector3(-ArrowsBox.width, 0, 0);
            }

            sprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The (56, -68) shift cancels the (-56, 68) in SetBox, so the finger sits below and to the
    /// right of the box centre.
    /// </summary>
    private void SetFinger(float offSetX, float offSetY)
    {
        Finger.transform.localPosition = new Vector3(offSetX + 56, offSetY - 68, 0);
        Finger.SetActive(true);
    }

    /// <summary>
    /// Position and scale are reset because WaitTrans doubles BlackBox's scale on narrow screens.
    /// Types 0 and 1 set the same faint white tint, and any other type keeps the current colour.
    /// </summary>
    private void SetBlackBox(int type)
    {
        BlackBox.transform.localPosition = Vector3.zero;
        BlackBox.transform.localScale = Vector3.one;
        if (type.Equals(0))
        {
            BlackBox.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.1f);
        }
        else if (type.Equals(1))
        {
            BlackBox.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.1f);
        }
    }

    private void BlackCallBack(GameObject go)
    {
    }

    /// <summary>
    /// Desc is a language string id, and 0 means no text. The background is 30 units wider and
    /// three times taller than the label. It is shifted 15 units against the pivot direction, which
    /// gives 15 units of margin on each side.
    /// </summary>
    private void SetDesc(int Desc)
    {
        
        if (Desc.Equals(0))
        {
            DescLabel.text = string.Empty;
        }
        else
        {
            DescLabel.text = SingleInstance<Helpers>.instance.GetLanguageString(Desc);
        }
        mLabelSprite.width = DescLabel.width + 30;
        mLabelSprite.height = DescLabel.height * 3;
        mLabelSprite.pivot = DescLabel.pivot;
        if (mLabelSprite.pivot == UIWidget.Pivot.Left)
        {
            mLabelSprite.transform.localPosition = Vector3.zero - new Vector3(15, 0, 0);
        }
        else
        {
            mLabelSprite.transform.localPosition = Vector3.zero + new Vector3(15, 0, 0);
        }
    }

    /// <summary>
    /// Prepares the found target for the current step. Step 3 finishes on drag end, step 15
    /// finishes on the GuideSkillSlot event, and every other step finishes on click. Teardown in
    /// OnPress, OnPressTrue and OverGuide undoes each of these additions.
    /// </summary>
    private void CloneTrans()
    {
        TriggerTrans.gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
        if (!UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(3) &&
            !UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
        {
            UIEventListener.Get(TriggerTrans.gameObject).onClick += OnPress;
        }

        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(3))
        {
            UIEventListener.Get(TriggerTrans.gameObject).onDragEnd += OnPress;
        }

        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
        {
            SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.GuideSkillSlot, OnPressTrue);
            // CheakPos fills SkillSlots through ref when the path is found. Otherwise SkillSlots
            // stays as it was, which is why it is null-checked.
            MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.CheakPos(SkillSlotsPath, ref SkillSlots);
            if(SkillSlots != null)
            {
                SkillSlots.gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
            }
            // In step 15 the finger loops between two fixed local points every 2.5 seconds instead
            // of staying at the step offset. OnPressTrue removes this tween.
            TweenPosition tweenType = Finger.AddComponent<TweenPosition>();
            tweenType.from = new Vector3(-591, 147, 0);
            tweenType.to = new Vector3(450, -50, 0);
            tweenType.style = UITweener.Style.Loop;
            tweenType.duration = 2.5f;
            tweenType.PlayForward();
        }

        if (!UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
        {
            // The extra UIPanel with depth 2 gives the target its own draw order above the
            // overlay. Step 15 skips it, and OnPress and OnPressTrue skip its removal for the same
            // step.
            TriggerTrans.gameObject.AddComponent<UIPanel>().depth = 2;
        }
       
        // This code is to reflesh the UI.
        TriggerTrans.gameObject.SetActive(false);
        TriggerTrans.gameObject.SetActive(true);
    }

    /// <summary>
    /// Yields a frame before each lookup and retries until CheakPos finds pos and assigns
    /// TriggerTrans. It then opens the containers the target lives in, lifts open popups to the
    /// "Guide" layer, hooks the target, and lays out the overlay.
    /// </summary>
    private IEnumerator WaitTrans(string pos)
    {
        while (true)
        {
            yield return 0;
            if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.CheakPos(pos, ref TriggerTrans))
            {
                // The mission list and the top-right buttons are opened through events so the
                // target becomes visible.
                if (pos.Equals(MissionPath))
                {
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MissionPartyOpen);
                }
                else if (pos.Contains(TopRightButtonPath))
                {
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TopRightOpen);
                }
                else if (pos.Equals(AutoFightPath) || pos.Equals(HpMpPath))
                {
                    // The bottom button bar is collapsed only if its flag says it is open, and the
                    // flag is cleared to match. All other windows are then closed and shielded.
                    if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
                    {
                        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
                        SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
                    }
                    SingleInstance<UIManager>.instance.CloseAllUI();
                    MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
                }

                if (SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>() != null &&
                    SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.activeSelf)
                {
                    SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
                }
                if (SingleInstance<UIManager>.instance.GetUI<UICommonHint>() != null &&
                    SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.activeSelf)
                {
                    SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
                }
                if (SingleInstance<UIManager>.instance.GetUI<UITitle>() != null &&
                    SingleInstance<UIManager>.instance.GetUI<UITitle>().gameObject.activeSelf)
                {
                    SingleInstance<UIManager>.instance.GetUI<UITitle>().gameObject.SetLayer(LayerMask.NameToLayer("Guide"));
                }
                // One more frame passes between opening containers or changing layers and hooking
                // the target.
                yield return null;
                CloneTrans();
                SetBlackBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Alpha);
                SetFinger(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetX, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.OffsetY);
                SetBox(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxType, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxWidth, UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.BoxHight);
                SetDesc(UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentGuideGroup.Desc);
                // Narrow screens only (aspect below about 0.8 of 16:9). At 0.75 the overlay
                // shrinks to 0.75, and BlackBox is doubled, so it ends at 1.5 times its normal
                // size.
                if (scaleheight < 0.79999)
                {
                    transform.localScale = new Vector3(scaleheight, scaleheight, scaleheight);
                    BlackBox.transform.localScale = new Vector3(2, 2, 2);
                    // Targets near the bottom or top-right edges, and the fly-guide step, get
                    // ChangePos components with true plus fixed per-area nudges.
                    if (pos.Contains("Anchor(Bottom)") || pos.Contains("BottomBtn")
                        || pos.Contains("Anchor(TopRight)") || UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex ==
                            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.FlyGuideIndex)
                    {
                        ArrowsBox.gameObject.AddComponent<ChangePos>().setBool(true);
                        DescLabel.gameObject.AddComponent<ChangePos>().setBool(true);
                        Finger.AddComponent<ChangePos>().setBool(true);
                        RoundBox.gameObject.AddComponent<ChangePos>().setBool(true);
                        SquareBox.gameObject.AddComponent<ChangePos>().setBool(true);

                        // An HpMp path also contains "Anchor(Bottom)", so it gets both the
                        // components and a 20-unit downward shift.
                        if (pos.Contains("HpMp"))
                        {
                            ArrowsBox.transform.localPosition -= new Vector3(0, 20, 0);
                            DescLabel.transform.localPosition -= new Vector3(0, 20, 0);
                            Finger.transform.localPosition -= new Vector3(0, 20, 0);
                            RoundBox.transform.localPosition -= new Vector3(0, 20, 0);
                            SquareBox.transform.localPosition -= new Vector3(0, 20, 0);
                        }
                        if (pos.Contains("BottomBtn"))
                        {
                            ArrowsBox.transform.localPosition += new Vector3(20, 0, 0);
                            DescLabel.transform.localPosition += new Vector3(20, 0, 0);
                            Finger.transform.localPosition += new Vector3(20, 0, 0);
                            RoundBox.transform.localPosition += new Vector3(20, 0, 0);
                            SquareBox.transform.localPosition += new Vector3(20, 0, 0);
                        }
                        // Top-right targets move 50 units up. Paths that also contain "Child" move
                        // another 20, for 70 in total.
                        if (pos.Contains("TopRightButtons"))
                        {
                            ArrowsBox.transform.localPosition += new Vector3(0, 50, 0);
                            DescLabel.transform.localPosition += new Vector3(0, 50, 0);
                            Finger.transform.localPosition += new Vector3(0, 50, 0);
                            RoundBox.transform.localPosition += new Vector3(0, 50, 0);
                            SquareBox.transform.localPosition += new Vector3(0, 50, 0);
                            if (pos.Contains("Child"))
                            {
                                ArrowsBox.transform.localPosition += new Vector3(0, 20, 0);
                                DescLabel.transform.localPosition += new Vector3(0, 20, 0);
                                Finger.transform.localPosition += new Vector3(0, 20, 0);
                                RoundBox.transform.localPosition += new Vector3(0, 20, 0);
                                SquareBox.transform.localPosition += new Vector3(0, 20, 0);
                            }
                        }
                    }
                }
                else
                {
                    // On wider screens, any target outside the centre anchor gets ChangePos
                    // components with false.
                    if (!pos.Contains("Anchor(Center)"))
                    {
                        ArrowsBox.gameObject.AddComponent<ChangePos>().setBool(false);
                        DescLabel.gameObject.AddComponent<ChangePos>().setBool(false);
                        Finger.AddComponent<ChangePos>().setBool(false);
                        RoundBox.gameObject.AddComponent<ChangePos>().setBool(false);
                        SquareBox.gameObject.AddComponent<ChangePos>().setBool(false);
                    }
                }
                // Stops every coroutine on this component, including this one, so a second
                // WaitTrans started by an earlier step ends too.
                StopAllCoroutines();
                break;
            }
        }
    }

    /// <summary>
    /// Ends a click or drag step, including step 1. It restores the target's layer, removes the
    /// handlers and panel CloneTrans added, and drops the reference, so Update stops forcing it
    /// onto "Guide".
    /// </summary>
    private void OnPress(GameObject sender)
    {
        if (TriggerTrans != null)
        {
            TriggerTrans.gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            UIEventListener.Get(TriggerTrans.gameObject).onClick -= OnPress;
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(3))
            {
                UIEventListener.Get(TriggerTrans.gameObject).onDragEnd -= OnPress;                
            }
            if (!UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
            {
                Destroy(TriggerTrans.gameObject.GetComponent<UIPanel>());   
            }
            TriggerTrans = null;
        }

        if (SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>() != null &&
            SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.activeSelf)
        {
            SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
        }

        if (SingleInstance<UIManager>.instance.GetUI<UICommonHint>() != null &&
            SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.activeSelf)
        {
            SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
        }
        // The title window goes back to "UI" even when inactive. The tips and hint windows go back
        // only when active.
        if (SingleInstance<UIManager>.instance.GetUI<UITitle>() != null)
        {
            SingleInstance<UIManager>.instance.GetUI<UITitle>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
        }

        // DestroyImmediate removes the layout components at once rather than at frame end, so they
        // are already gone when TriggerGuide starts the next step below.
        if (Finger.GetComponent<ChangePos>() != null)
        {
            GameObject.DestroyImmediate(Finger.GetComponent<ChangePos>());
        }
        if (RoundBox.GetComponent<ChangePos>() != null)
        {
            GameObject.DestroyImmediate(RoundBox.GetComponent<ChangePos>());
        }
        if (SquareBox.GetComponent<ChangePos>() != null)
        {
            GameObject.DestroyImmediate(SquareBox.GetComponent<ChangePos>());
        }
        if (ArrowsBox.GetComponent<ChangePos>() != null)
        {
            GameObject.DestroyImmediate(ArrowsBox.GetComponent<ChangePos>());
        }
        if (DescLabel.GetComponent<ChangePos>() != null)
        {
            GameObject.DestroyImmediate(DescLabel.GetComponent<ChangePos>());
        }
        // The current step is closed before the next one is triggered.
        UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.OverGuide();
        UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide();
    }

    /// <summary>
    /// GuideSkillSlot handler for step 15. A false argument is ignored. On true it tears down like
    /// OnPress and also unregisters itself, restores SkillSlots and removes the finger tween.
    /// </summary>
    private void OnPressTrue(bool b)
    {
        if (b)
        {
            if (TriggerTrans != null)
            {
                TriggerTrans.gameObject.SetLayer(LayerMask.NameToLayer("UI"));
                UIEventListener.Get(TriggerTrans.gameObject).onClick -= OnPress;
                if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(3))
                {
                    UIEventListener.Get(TriggerTrans.gameObject).onDragEnd -= OnPress;
                }
                if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
                {
                    SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.GuideSkillSlot, OnPressTrue);
                }
                if (!UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
                {
                    Destroy(TriggerTrans.gameObject.GetComponent<UIPanel>());
                }
                TriggerTrans = null;
            }

            if (SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>() != null &&
                SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.activeSelf)
            {
                SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }
            
            if (SingleInstance<UIManager>.instance.GetUI<UICommonHint>() != null &&
                SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.activeSelf)
            {
                SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }

            if (SingleInstance<UIManager>.instance.GetUI<UITitle>() != null)
            {
                SingleInstance<UIManager>.instance.GetUI<UITitle>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }

            if (SkillSlots != null)
            {
                SkillSlots.gameObject.SetLayer(LayerMask.NameToLayer("UI"));
                SkillSlots = null;
            }

            if (Finger.GetComponent<TweenPosition>() != null)
            {
                // Destroy is deferred to the end of the frame, unlike the DestroyImmediate calls
                // for the layout components.
                Destroy(Finger.GetComponent<TweenPosition>());
            }
            if (Finger.GetComponent<ChangePos>() != null)
            {
                GameObject.DestroyImmediate(Finger.GetComponent<ChangePos>());
            }
            if (RoundBox.GetComponent<ChangePos>() != null)
            {
                GameObject.DestroyImmediate(RoundBox.GetComponent<ChangePos>());
            }
            if (SquareBox.GetComponent<ChangePos>() != null)
            {
                GameObject.DestroyImmediate(SquareBox.GetComponent<ChangePos>());
            }
            if (ArrowsBox.GetComponent<ChangePos>() != null)
            {
                GameObject.DestroyImmediate(ArrowsBox.GetComponent<ChangePos>());
            }
            if (DescLabel.GetComponent<ChangePos>() != null)
            {
                GameObject.DestroyImmediate(DescLabel.GetComponent<ChangePos>());
            }
            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.OverGuide();
            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide();
        }
    }

    /// <summary>
    /// Closes the step 2 panel. OverGuide with index 2 only posts a message, so the next step is
    /// triggered here.
    /// </summary>
    private void UseBtnCallBack(GameObject sender)
    {
        NewGoods.SetActive(false);
        OverGuide();
        UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide();
    }

    /// <summary>
    /// Also the OverGuide event handler. For step 2 it only posts language string 950070 as a new
    /// message. For other steps it undoes the CloneTrans setup, restores popup layers and tells the
    /// guide data the step is over. Unlike OnPress, it neither removes ChangePos components nor
    /// triggers the next step.
    /// </summary>
    public void OverGuide()
    {
        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(2))
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,
            SingleInstance<Helpers>.instance.GetLanguageString(950070));
        }
        else
        {
            if (TriggerTrans != null)
            {
                TriggerTrans.gameObject.SetLayer(LayerMask.NameToLayer("UI"));
                UIEventListener.Get(TriggerTrans.gameObject).onClick -= OnPress;
                if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(3))
                {
                    UIEventListener.Get(TriggerTrans.gameObject).onDragEnd -= OnPress;
                }
                // Runs for every step here, including step 15, which never received a UIPanel.
                Destroy(TriggerTrans.gameObject.GetComponent<UIPanel>());
                TriggerTrans = null;
            }
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.CurrentIndex.Equals(15))
            {
                SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.GuideSkillSlot, OnPressTrue);
            }
            if (SkillSlots != null)
            {
                SkillSlots.gameObject.SetLayer(LayerMask.NameToLayer("UI"));
                SkillSlots = null;
            }
            if (SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>() != null &&
                SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.activeSelf)
            {
                SingleInstance<UIManager>.instance.GetUI<UIEquipmentTips>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }
            if (SingleInstance<UIManager>.instance.GetUI<UITitle>() != null)
            {
                SingleInstance<UIManager>.instance.GetUI<UITitle>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }
            if (SingleInstance<UIManager>.instance.GetUI<UICommonHint>() != null &&
                SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.activeSelf)
            {
                SingleInstance<UIManager>.instance.GetUI<UICommonHint>().gameObject.SetLayer(LayerMask.NameToLayer("UI"));
            }
            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.OverGuide();
        }
    }

    /// <summary>
    /// Scales x and z by the current aspect ratio against 16:9 and returns y unchanged. At 4:3
    /// (0.75), (100, 40, 10) becomes (75, 40, 7.5).
    /// </summary>
    private Vector3 ChangePos(Vector3 tranpos)
    {
        float _defSwidth = (float)16.0 / (float)9.0;
        float _curSwidth = (float)Screen.width / (float)Screen.height;
        float _scaleheight = _curSwidth / _defSwidth;
        float tempx, tempy = 0f;
        float tempz = 0f;
        tempx = tranpos.x * _scaleheight;
        tempy = tranpos.y * _scaleheight;
        tempz = tranpos.z * _scaleheight;
        return new Vector3(tempx, tranpos.y, tempz);
    }
}
