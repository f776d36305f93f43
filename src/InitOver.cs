/*
 * The last init step: fills the auction fuzzy search, creates the loading UI and the guide and
 * UI-root singletons, and starts loading the login scene. Update switches the game state machine
 * to GS_Login and hides the splash once that load has finished.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using Common.ResMgr;
using Common.State;
using Common.FileManager;
using UnityCommon;
using UnityCommon.ResLoader;
using SingleInstance;
public class InitOver : InitState
{
    AsyncOperation m_ao;
    public override void Enter(InitStatesData data)
    {
        data.m_splash.SetPre(1f);

        //读取所有拍卖行物品，添加到模糊搜索
        foreach (AuctionDef auction in SingleInstance<AuctionDefManager>.instance.data.Values)
        {
            SingleInstance<FuzzySearching<AuctionDef>>.instance.AddNode(auction.m_name, auction);
        }
        ResourceSystem.CreateResource<ResourceCreater, ResourceLoader>("UI/Loading");

        //开启新手引导
        UGuideData.GetInstance();
        UIRootInstrance.GetInstance();

        //切换场景
        m_ao = CacheScene.Load(CacheSceneFinder.SceneType.Login);
    }

    public override void Update(InitStatesData data)
    {
        //加载完前缓冲场景，进入登陆
        if (m_ao != null && m_ao.isDone && m_ao.progress > 0.9f)
        {
            SingleInstance<GameStateMachine>.Instance.NextState(new GS_Login());
            data.m_splash.gameObject.SetActive(false);
        }
    }

    public override void Release(InitStatesData data)
    {
    }
}
