/*
 * One turntable wheel: it shows its IntegralData value, the prize scores on its segments and a
 * button label, sends a spin request when pressed, and animates the spin when Truntable forwards a
 * target angle. bIng is set while the spin tween runs and blocks presses. DesTween ends the spin,
 * reports the gained score and raises UpdateTruntable so the whole view refreshes.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime;
using DBDataType;
using LitJson;
using P31RestKit;
using SimpleFramework;
using SimpleFramework.Http;
using SimpleFramework.Image;
using UILib;
using SimpleFramework.Controller;
using SimpleFramework.UI;
using Utility;
using UnityEngine;
using SingleInstance;
/// <summary>
/// vip-pay-lv-use的itam
/// </summary>
public class TruntableItem : MonoBehaviour
{
    [SerializeField]
    protected UILabel ButtonLabel;
    /// <summary>
    /// 数值
    /// </summary>
    [SerializeField]
    protected UILabel Value;
    /// <summary>
    /// 旋转盘
    /// </summary>
    [SerializeField]
    protected GameObject Rotate;
    /// <summary>
    /// 选项
    /// </summary>
    [SerializeField]
    protected List<UILabel> Items;

    private IntegralData m_data;

    private TweenRotation mNowTween;
    private bool bIng;
    #region UnityMethod
    void Start()
    {
    }

    void OnDestory()
    {
    }

    #endregion
    #region Method
    public void UpdateData(IntegralData _data)
    {
        if (_data == null)
            return;

        m_data = _data;
        Value.text = m_data.Data.ToString();
        // Only as many segment labels as both Score and Items hold are filled, and any extra
        // labels keep their old text.
        for (int i = 0; i < m_data.Score.Length; i++)
        {
            if (i < Items.Count)
            {
                Items[i].text = m_data.Score[i].ToString();
            }
        }

        // A use_num of 0 selects one language string; any other value shows the cost followed by
        // another string.
        if (m_data.use_num.Equals(0))
        {
            ButtonLabel.text = Helpers.instance.GetLanguageString(950050);
        }
        else
        {
            ButtonLabel.text = m_data.cost.ToString() + Helpers.instance.GetLanguageString(950051);

        }
    }

    public void ButtonCallBack()
    {
        if (bIng || m_data == null)
            return;
        // A non-zero use_num first opens a hint showing the cost. One button only closes the hint;
        // the other closes it and sends the spin request.
        if (!m_data.use_num.Equals(0))
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(
                HintType.CHK40,
                string.Format(Helpers.instance.GetLanguageString(905119), m_data.cost),
                Helpers.instance.GetLanguageString(70002),
                () => { UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); },
                Helpers.instance.GetLanguageString(70001),
                () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    IntegralDataMgr.instance.SendScoreRotate((int)m_data.Type);
                }
                );
        }
        else
        {
            IntegralDataMgr.instance.SendScoreRotate((int)m_data.Type);
        }
    }

    /// <summary>
    /// 执行旋转&结果
    /// </summary>
    public void BeginRotate(float arg)
    {
        // The tween already on Rotate serves as a template: a fresh tween is added for each spin
        // and takes the template's curve.
        TweenRotation t = Rotate.GetComponent<TweenRotation>();

        TweenRotation tweenRotation = Rotate.AddComponent<TweenRotation>();

        tweenRotation.from = new Vector3(0, 0, Rotate.transform.localEulerAngles.z);
        // -1800 is five full turns, so over 5 seconds the wheel spins from its current z angle and
        // stops at arg modulo 360.
        tweenRotation.to = new Vector3(0, 0, -1800 + arg);
        tweenRotation.duration = 5f;
        tweenRotation.callWhenFinished = "DesTween";  //播放Tween结束后调用函数  
        tweenRotation.onFinished.Add(new EventDelegate(DesTween));
        tweenRotation.animationCurve = t.animationCurve;
        tweenRotation.Play(true);

        mNowTween = tweenRotation;

        bIng = true;
    }

    void DesTween()
    {
        // Destroying the added tween leaves only the template on Rotate for the next spin.
        Destroy(mNowTween);
        bIng = false;
        UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.instance.GetLanguageString(950052), m_data.get_score));

        UIEventManager.instance.OnEvent(UIEventEnum.UpdateTruntable);
    }
    #endregion
}
