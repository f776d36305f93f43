/*
 * Panel that loads the turntable prefab by name and forwards showing and hiding to the prefab's
 * CurrentIntegral component. Until loading succeeds, integral stays null, so Show and Hide run
 * only the base behaviour.
 */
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


public class UIIntegralturntable : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    #region 控件
    //CurrentIntegral
    private CurrentIntegral integral;
    #endregion

    #region 私有变量
    /// <summary>
    /// Ui名字
    /// </summary>
    string UIName = "UIIntegral_turntable";

    bool binit;
    #endregion

    #region UnityMethod
    // Use this for initialization
    void Start()
    {
        name = UIName;
        // The panel takes the prefab name before InitResource receives it.
        InitResource(name, InitResourceOver);
    }
    #endregion
    #region Method
    public override void Show()
    {
        base.Show();
        if (integral != null)
            integral.OpenTryntable();
    }

    public override void Hide()
    {
        base.Hide();
        if (integral != null)
            integral.CloseAll();
    }
#endregion
    #region Inherited
    public override bool IsShield()
    {
        return true;
    }

#endregion

    #region CallBack
    private void InitResourceOver(bool b)
    {
        if (b)
        {
            // The loaded instance is found under this panel by the prefab name plus Unity's
            // "(Clone)" suffix. A failed load leaves integral null.
            integral = this.transform.FindChild("UIIntegral_turntable(Clone)").GetComponent<CurrentIntegral>();
            if (integral != null)
                integral.OpenTryntable();
        }
    }
#endregion

}
