/*
 * Fills and shows an item tooltip panel built from NGUI widgets. ShowTips stores the item, then
 * SetShowData copies its name, icon, quality stars, timed expiry, luck, bind state, career and
 * level checks, sell price and guild warehouse values into the labels. SetShowData then calls
 * SetAttribute for the base, random and star-upgrade attribute rows, and SetStoneInfo for the gem
 * slots. Last, it scrolls the panel back to its start position. Every call rewrites or hides the
 * widgets, so one instance can be reused for each item shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompartGoodsTips : MonoBehaviour {
	#region UI

	[SerializeField ]
	UILabel m_name;
	[SerializeField ]
	GameObject m_bind;
	[SerializeField ]
	UISprite m_icon;
	[SerializeField ]
	UISprite m_qua;
	[SerializeField ]
	UILabel m_intensify;
	[SerializeField ]
	GameObject m_isEquip;
	[SerializeField ]
	GameObject m_luck;
	[SerializeField ]
	UILabel m_luckValue;
	[SerializeField ]
	UILabel m_curValue;
	[SerializeField ]
	UILabel m_durableValue;
	[SerializeField ]
	UILabel m_levelValue;
	[SerializeField ]
	List<UISprite> m_starts;
	
	[SerializeField ]
	List<GameObject> m_baseAttribute;

	[SerializeField ]
	List<GameObject> m_randAttribute;
	//宝石
	[SerializeField ]
	List<UISprite> m_gemBacks;
	[SerializeField ]
	List<UISprite> m_gems;
	[SerializeField ]
	List<UILabel> m_gemDescs;

	[SerializeField ]
	UIPanel m_scrollview;

	[SerializeField ]
	UILabel m_Type;

	[SerializeField ]
	UILabel m_Sell;

	[SerializeField ]
	UILabel m_CantSell;

	[SerializeField ]
	UISprite m_SellType;

	[SerializeField ]
	GameObject m_TimeDelety;
	[SerializeField ]
	UILabel m_timedeletylabel;
    // 强化最低级
    [SerializeField]
    UILabel m_startLabel;

    [SerializeField]
    List<UILabel> StartAttribute;
	/// <summary>
	/// Resting local position of the scroll panel; SetShowData moves the panel back here and also
	/// makes it the SpringPanel target.
	/// </summary>
	Vector3 ScrollViewPos = new Vector3(-210,4,0);

    [SerializeField]
    GameObject Guild;
    [SerializeField]
    UILabel GuildGongLabel;
    [SerializeField]
    UILabel GuildZiJinLabel;
	#endregion

	/// <summary>
	/// The item being shown. Every fill method reads it, so it must be set before SetShowData runs.
	/// </summary>
	Item m_CurrentItem;

	void Start () {
	
	}

	/// <summary>
	/// The data is filled before the object is activated. If the item is null, SetShowData returns
	/// early and the panel still opens with whatever it showed last.
	/// </summary>
	public void ShowTips(Item item) {
		m_CurrentItem = item;
		SetShowData();
		this.gameObject.SetActive(true);
	}

	void SetShowData() {
		if (m_CurrentItem == null) {
			return;
		}

		m_TimeDelety.SetActive(false);
		if(m_CurrentItem.detailtype.Equals(9)) {
			m_TimeDelety.SetActive(true);
			var t = System.DateTime.Now;
			// Seconds left are ExpireTime minus the current Unix-style timestamp, with a floor of
			// 0. For example, an ExpireTime 90 seconds in the past gives -90, which becomes 0.
			var dValue = m_CurrentItem.ExpireTime - (int)TimeUtility.ToTimestamp(t);
			dValue = dValue <= 0 ? 0 : dValue;
			m_timedeletylabel.text = TimeUtility.TimeToChineseString(dValue);
		}
		if (m_CurrentItem.StrongLevel.Equals("0")) {
			m_intensify.text = string.Empty;
		} else {
			m_intensify.text = "+" + m_CurrentItem.StrongLevel;
		}
		m_name.text = Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality);
		m_icon.spriteName = m_CurrentItem.Icon;
		m_qua.spriteName = Helpers.instance.GetQualityIconName(m_CurrentItem.Quality);

		// The number of filled stars is Quality minus 1. Quality 3 fills stars 0 and 1 and empties
		// the rest, and Quality 1 fills none.
		for (int i = 0; i<m_starts.Count; i++) {
			if (m_CurrentItem.Quality-1 > i) {
				m_starts[i].fillAmount = 1f;
			} else {
				m_starts[i].fillAmount = 0f;
			}
		}
        // 强化等级
        m_startLabel.text = string.Format(Helpers.instance.GetLanguageString(950159), m_CurrentItem.EquipQuality, m_CurrentItem.EquipStart);
		m_qua.MakePixelPerfect();

		m_isEquip.SetActive(true);
		m_luck.SetActive(false);
		// The luck row needs both a positive LuckValue and Equipment equal to 1.
		if(m_CurrentItem.LuckValue > 0 && m_CurrentItem.Equipment == 1) {
			m_luck.SetActive(true);
			m_luckValue.text = m_CurrentItem.LuckValue.ToString();
		}

		m_bind.SetActive(false);
		if(m_CurrentItem.Bind.Equals(1)) {
			m_bind.SetActive(true);
		}

        


        m_curValue.text = Helpers.instance.GetOccupationString(m_CurrentItem.UseCareer);
		// A UseCareer of 0, or one equal to the player's career, shows in the 226/255 grey. Any
		// other career shows in red.
		if (m_CurrentItem.UseCareer.Equals(MainCharacter.instance.m_control.m_info.m_career) || m_CurrentItem.UseCareer.Equals(0)) {
			m_curValue.color = new Color(226f/255f, 226f/255f, 226f/255f);
		}
		else {
			m_curValue.color = Color.red;
		}
		m_durableValue.text = m_CurrentItem.GetFightValue().ToString();


		m_levelValue.text = m_CurrentItem.EquipLevel.ToString();
		// The required level is red only when it is above the player's current level.
		if (m_CurrentItem.EquipLevel <= MainCharacter.instance.m_control.m_info.m_level) {
			m_levelValue.color = new Color(226f / 255f, 226f / 255f, 226f / 255f);
		} else {
			m_levelValue.color = Color.red;
		}


		// A SellValue of 0 hides the whole price row (the parent of m_Sell) and shows the
		// can't-sell label in its place.
		if (m_CurrentItem.SellValue.Equals(0)) {
			m_Sell.transform.parent.gameObject.SetActive(false);
			m_CantSell.gameObject.SetActive(true);
		} else {
			m_Sell.transform.parent.gameObject.SetActive(true);
			m_CantSell.gameObject.SetActive(false);
			m_Sell.text = m_CurrentItem.SellValue.ToString();
			if (m_CurrentItem.SellType == 2) {
				m_SellType.spriteName = "1icon_yuanbao";
				// MakePixelPerfect resets the sprite to its native size before the scale is set.
				// SellType 2 is drawn at 0.8 and every other type at 1.0.
				m_SellType.MakePixelPerfect();
				m_SellType.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			} else {
				m_SellType.spriteName = "1icon_jingbi";
				m_SellType.MakePixelPerfect();
				m_SellType.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
		}

        // Only items found in the warehouse table show the guild row, with that row's m_get and
        // m_recover values.
        var itemData = League_wareHouseDefManager.instance.GetDataByID(m_CurrentItem.ItemID);
        if(itemData != null)
        {
            Guild.SetActive(true);
            GuildGongLabel.text = itemData.m_get.ToString();
            GuildZiJinLabel.text = itemData.m_recover.ToString();
        }
        else
        {
            Guild.SetActive(false);
        }

        SetAttribute();
		SetStoneInfo();

		// The clip offset is cleared and the SpringPanel target is reset, so the spring cannot
		// pull the panel back to an old scroll position. Turning the object off and on again runs
		// its disable and enable handling.
		m_scrollview.transform.localPosition = ScrollViewPos;
		m_scrollview.clipOffset = Vector2.zero;
		var sp = m_scrollview.GetComponent<SpringPanel>();
		if (sp != null) {
			sp.target = ScrollViewPos;
		}
		m_scrollview.gameObject.SetActive(false);
		m_scrollview.gameObject.SetActive(true);
	}

	/// <summary>
	/// Rows from an earlier item are hidden first, and then one row is shown per attribute string.
	/// Any rows beyond the count stay hidden.
	/// </summary>
	void SetAttribute() {
		m_baseAttribute.ForEach(x => {
			x.SetActive(false);
		});

		m_randAttribute.ForEach(x => {
			x.SetActive(false);
		});

		List<string> baseAtts = new List<string>();
        List<string> strongBaseAtts = new List<string>();
        List<string> randAtts = new List<string>();
        
        m_CurrentItem.GetBaseAttribute(ref baseAtts);
		m_CurrentItem.GetRandAttribute(ref randAtts);
        m_CurrentItem.GetBaseStrongAttribute(ref strongBaseAtts);

        // Each entry has the form "name:value". If a strong entry exists at the same index, its
        // value is appended in NGUI colour markup. For example, "Attack:120" with "Attack:15"
        // gives the value text "120 [5AB4FF]+(15)[-]".
        for (int i=0; i<baseAtts.Count; ++i)
        {
            GameObject go = m_baseAttribute[i];
            var strs = baseAtts[i].Split(':');
            go.GetComponent<UILabel>().text = strs[0] + ":";
            if(strongBaseAtts.Count > i)
            {
                strs[1] = strs[1] + string.Format(" [5AB4FF]+({0})[-]", strongBaseAtts[i].Split(':')[1]);
            }
            go.transform.FindChild("value").GetComponent<UILabel>().text = strs[1];
            go.SetActive(true);
        }
		for (int i=0; i<randAtts.Count; ++i) {
			GameObject go = m_randAttribute[i];
			string[] strs = randAtts[i].Split(':');
			// Random attributes use Helpers' quality-2 colouring for both the name and the value.
			go.GetComponent<UILabel>().text = Helpers.instance.GetStringByQuality(strs[0]+":", 2);
			go.transform.FindChild("value").GetComponent<UILabel>().text = Helpers.instance.GetStringByQuality(strs[1],2); 
			go.SetActive(true);
		}

		#region 装备强化属性

		List<string> CurrentStartAtts = new List<string>();
		List<string> NextStartAtts = new List<string>();
		m_CurrentItem.GetEquipStartAttribute(ref CurrentStartAtts,ref NextStartAtts);

		try {
            StartAttribute[0].text = string.Format(Helpers.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality, m_CurrentItem.EquipStart);

            // Star level 10 wraps over to the next equip quality at star 1. For example, quality 2
            // at star 10 shows 3 and 1 as the next step.
            if (m_CurrentItem.EquipStart != 10)
            {
                StartAttribute[1].text = string.Format(Helpers.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality,
                    m_CurrentItem.EquipStart + 1);
            }
            else
            {
                StartAttribute[1].text = string.Format(Helpers.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality + 1, 1);
            }
			// The ':' in the first current or next star attribute is replaced by '+', and an empty
			// list clears the label.
			if (CurrentStartAtts.Count <= 0) {
				StartAttribute[0].transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;
			}
			else {
				StartAttribute[0].transform.FindChild("value").GetComponent<UILabel>().text = CurrentStartAtts[0].Replace(':','+');
			}



			if (NextStartAtts.Count <= 0) {
				StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;
				StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;

				Equip_starDef starDef = Equip_starDefManager.instance.GetDataByID(m_CurrentItem.EquipStartID);
				// When there is no next attribute and the star definition has m_next_id 0, the
				// next label shows language string 902702 instead.
				if (starDef != null && starDef.m_next_id.Equals(0)) {
					StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(902702);
				}

			}
			else {
				StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = NextStartAtts[0].Replace(':','+');
			}
		}
		catch(System.Exception ex) {
			Debug.LogError(ex.Message);
		}

		#endregion
	}

	void SetStoneInfo() {
		List<Stone_Item_Info> infos = m_CurrentItem.GetStone_Item_Info;

		// maxHole stays 0 when the item has no equipment definition, and in that case every slot
		// is hidden.
		int maxHole = 0;
		EquipmentDef equipmentDef = EquipmentDefManager.instance.GetDataByID(m_CurrentItem.ItemID);
		if (equipmentDef != null) {
			maxHole = equipmentDef.m_max_hole;
		}

		//清除数据
		for (int i=0; i<m_gemBacks.Count; i++) {
			// Slots are shown only when there are at least maxHole of them, and only the first
			// maxHole are shown, each reset to an empty NONE socket with red text. For example,
			// maxHole 3 with 4 slots shows slots 0–2 and hides slot 3.
			if (m_gemBacks.Count >= maxHole && i < maxHole) {
				m_gemBacks[i].gameObject.SetActive(true);
				m_gemBacks[i].spriteName = Helpers.instance.GetStoneBackNameByType(Item_Stone_Type.NONE);
				m_gems[i].spriteName = string.Empty;
				m_gemDescs[i].text = Helpers.instance.GetStoneAttributeByType(Item_Stone_Type.NONE);
				m_gemDescs[i].color = Color.red;
			}
			else {
				m_gemBacks[i].gameObject.SetActive(false);
			}
		}


		for (int i=0; i<infos.Count; i++) {
			Stone_Item_Info info = infos[i];
			// hole_id counts from 1, so hole 1 goes to index 0. A socketed stone (strone_data_id
			// not 0) shows its icon and description in green. An empty socket shows its type's
			// placeholder text in grey.
			if (m_gemBacks.Count >= maxHole && info.hole_id <= maxHole) {
				m_gemBacks[infos[i].hole_id-1].spriteName = Helpers.instance.GetStoneBackNameByType((Item_Stone_Type)infos[i].type);
				if (infos[i].strone_data_id != 0 ) {
					m_gems[infos[i].hole_id-1].spriteName = infos[i].icon;
					m_gemDescs[infos[i].hole_id-1].text = infos[i].desc;
					m_gemDescs[infos[i].hole_id-1].color = new Color(9f/255f, 225f/255f, 39f/255f);
				}
				else {
					m_gems[infos[i].hole_id-1].spriteName = string.Empty;
					m_gemDescs[infos[i].hole_id-1].text = Helpers.instance.GetStoneAttributeByType((Item_Stone_Type)infos[i].type);
					m_gemDescs[infos[i].hole_id-1].color = new Color(226f/255f, 226f/255f, 226f/255f);
				}
			}
		}
	}
}
