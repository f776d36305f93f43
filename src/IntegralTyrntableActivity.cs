using ProtoNetWorkMessage;
using SingleInstance;

public class IntegralTyrntableActivity : RewardUsualActivityDataBase
{
    
    public IntegralTyrntableActivity(ActivityDef def) : base(def) { }

    /// <summary>
    /// The open flag and the manager's activity (the one now open) are set before the events fire
    /// so listeners read the new state.
    /// </summary>
    public override void Open()
    {
        SingleInstance<IntegralDataMgr>.instance.BScoreIsOpen = true;
        SingleInstance<IntegralDataMgr>.instance.activity = this;
        base.Open();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ScoreRemind);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ScoreOpenClose,true);
    }

    /// <summary>
    /// Closing also closes the open points window.
    /// </summary>
    public override void Close()
    {
        SingleInstance<IntegralDataMgr>.instance.BScoreIsOpen = false;
        base.Close();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ScoreOpenClose,false);
        SingleInstance<UIManager>.instance.CloseUI<UIIntegralturntable>(PanelShowStyle.UpToSlide);
    }

    public override void WillOpen(int startTime, int endTime)
    {
        base.WillOpen(startTime, endTime);
    }
}
