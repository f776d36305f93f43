/*
 * Receives whether tourist login is allowed. hide equal to 1 sets LoginData.tourist to true and
 * any other value sets it to false. The stored flag is then broadcast as Login_Tourist so the
 * login screen can update.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
	public class Processerls2c_hide : ProcesserBase<ls2c_hide, Processerls2c_hide>
	{
		public const int ID = 10018;
        //发送游客是否有权限 
		//处理

        public override void process()
		{
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
		    //发送游客登陆权限给主界面
		    SingleInstance.SingleInstance<LoginData>.instance.tourist = m_ProtoObj.hide == 1;
            SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent<bool>(LoginBroadcast.Login_Tourist, SingleInstance.SingleInstance<LoginData>.instance.tourist);
		}
	}
}
