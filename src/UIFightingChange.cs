/*
 * Panel wrapper for the combat-power change display. ShowFighting stores the new and old values
 * and forwards them at once if the FightingChange child already exists. Otherwise, InitOver finds
 * the child by its "(Clone)" name after the resource loads and plays the stored values.
 */
using UnityEngine;

public class UIFightingChange : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "FightingChange";
    private FightingChange mFighting;
    private int mCurrent;
    private int mOld;
    void Start()
    {
        this.name = Name;

        this.InitResource(Name, InitOver);

    }
    private void InitOver(bool b)
    {
        if (b)
        {
            mFighting = this.transform.FindChild(string.Format("{0}(Clone)", Name)).GetComponent<FightingChange>();
            mFighting.ShowFight(mCurrent,mOld);           
        }
    }

    public override void Show()
    {

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public void ShowFighting(int MoFight,int OldFight)
    {
        mCurrent = MoFight;
        mOld = OldFight;
        if (mFighting != null)
        {
            mFighting.ShowFight(mCurrent,OldFight);
        }
    }
   
}
