/*
 * Holds one exchange entry built from a treasure_exchange_info message. It stores the item
 * received, with its icon, quality-formatted name, count and bind flag. It also stores the cost:
 * an optional pay item with its count and bind flag, and a score cost.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;
//装备兑换的数据 不同玩家不一样
public class ExchangeData 
{
	public int exchangeID;
	public Item exchangDef;
	public ItemDef payDef;
	public string exIconName;
	public string exName;
	public int exNum;
	public int exBind;
	public int type;
	public int payNum;
	public int payBind;
	public int costIntegral;

	public ExchangeData(treasure_exchange_info info)
	{
		exchangeID = info.exchange_id;
		exchangDef = new Item(info.exchange_item_id);
		exIconName = exchangDef.Icon;
		exName = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(exchangDef.Name,exchangDef.Quality);
		exNum = info.exchange_item_num;
		exBind = info.exchange_item_bind;
		// A pay_item_id of 0 leaves payDef null, so readers must check it. payNum and payBind are
		// copied either way.
		if (info.pay_item_id != 0) {
			payDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(info.pay_item_id);
		} else {
			payDef = null;
		}
		payNum = info.pay_item_num;
		payBind = info.pay_item_bind;
		costIntegral = info.cost_score;
	}

	public void SetExchangeData()
	{


	}


}
