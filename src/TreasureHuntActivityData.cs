/*
 * Activity data for the treasure hunt. surplus reports the player's count of the raffle-ticket
 * item. Open and Close run their base versions and then raise show and close UI events that carry
 * this object.
 */
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class TreasureHuntActivityData:RewardUsualActivityDataBase 
{
	private List<PropData> m_props;
	
	public TreasureHuntActivityData (ActivityDef def):base(def)
	{
	}

	public int surplus
	{
		get{ return Helpers.GetPileNumber(Helpers.globalVariable.m_raffle_ticket);}
	}

	public override void Open ()
	{
		base.Open ();
		UIEventManager.instance.OnEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityShow,this);
	}

	public override void Close ()
	{
		base.Close ();
		UIEventManager.instance.OnEvent<TreasureHuntActivityData>(UIEventEnum.TreasueHuntActivityClose,this);
	}
}
