/*
 * Shows a panel of equipment set bonuses in one of three modes. The modes rate slots 0 to 10 by
 * their lowest strengthen level, by their total gem level, or by their lowest star value. Init
 * parses three threshold lists from a global config string. SetTypeByOpen picks the mode, and
 * SetData measures the gear and stores the tier indices to show in TargetInt and ExpectInt.
 * SetAttribute looks up each tier's Suit_propsDef, AssemblyEquipStartAttribute scales its fields
 * by player level into the shared Attribute_list, and GetEquipStartAttribute turns that dictionary
 * into label lines. Reached tiers are painted green and unreached ones red.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;

public class Properties : MonoBehaviour 
{
	[SerializeField]private UILabel DesLabel;
	
	[SerializeField]private GameObject Attribute_1;
	
	[SerializeField]private GameObject Attribute_2;
	
	[SerializeField]private UILabel Condition_1;
	
	[SerializeField]private UILabel Condition_2;
	
	[SerializeField]private UILabel Activi_1;
	
	[SerializeField]private UILabel Activi_2;
	
	[SerializeField]private List<UILabel> attribute_1_label;
	
	[SerializeField]private List<UILabel> attribute_2_label;
	
	[SerializeField]private GameObject Close;

	/// <summary>
	/// Mode set by SetTypeByOpen and reset to 0 by Recaver. SetData branches on 1, 2 and everything
	/// else, while SetAttribute branches on 1 or 3 and everything else. Only 1, 2 and 3 select
	/// matching branches in both methods.
	/// </summary>
	private int currentType;

	private EquipMent[] EquipItems;

	/// <summary>
	/// Threshold lists filled by Init. SetData compares the measured value against them, and
	/// SetAttribute appends the chosen threshold to the Suit_propsDef id. SetData's tier pick
	/// treats each list as rising thresholds.
	/// </summary>
	private List<int> strengTerm;

	private List<int> gemTerm;
	
	private List<int> startTerm;
	
	/// <summary>
	/// Set true only when Init finishes without an exception. While it is false, Start and
	/// SetTypeByOpen both call Init again.
	/// </summary>
	private bool m_init;
	
	private int Career;

	/// <summary>
	/// Sum of gem levels across slots 0 to 10, recomputed in gem mode and also printed in the gem
	/// panel texts.
	/// </summary>
	private int GemNumLevel;

	/// <summary>
	/// Maps attribute key to scaled bonus for the tier currently being rendered.
	/// AssemblyEquipStartAttribute clears and refills it before each GetEquipStartAttribute call,
	/// so it only ever holds the last tier built.
	/// </summary>
	private Dictionary<int,int> Attribute_list=new Dictionary<int,int>();

	/// <summary>
	/// Cleared by any empty slot among 0 to 10 in strengthen and star mode. When cleared, the set
	/// is rated as below the first threshold.
	/// </summary>
	private bool isAllEquip;

	/// <summary>
	/// Indices into the active threshold list, chosen by SetData. A value of -1 in either one
	/// selects the single-panel cases in SetAttribute.
	/// </summary>
	private int TargetInt;

	private int ExpectInt;

	private void Start () 
	{
		// Career becomes the middle part of every Suit_propsDef id.
		Career=Helpers.playerInfo.m_career;

		if(!m_init)
		{
			Init();	
		}

		// The same handler is removed in OnDestroy, so each Start/OnDestroy pair leaves no extra
		// subscription behind.
		UIEventListener.Get(Close).onClick+=CloseCallBack;
	}

	private void OnDestroy()
	{
		UIEventListener.Get(Close).onClick-=CloseCallBack;
	}

	private void CloseCallBack(GameObject sender)
	{
		UIManager.instance.CloseUI<UIProperties>(PanelShowStyle.Nomal);
	}

	/// <summary>
	/// Sets the type by open.
	/// </summary>
	public void SetTypeByOpen(int type)
	{
		// The panel can be opened before Start has run or after Init failed, so the thresholds are
		// parsed here first.
		if(!m_init)
		{
			Init();	
		}

		currentType = type;

		int id=0;

		// Types 1 to 3 map to a description text id. Any other type leaves id at 0 and still goes
		// on to SetData.
		switch (type) {
		case 1:
			id=906901;
			break;
		case 2:
			id=906902;
			break;
		case 3:
			id=906903;
			break;
		}

		// The text is wrapped in an NGUI color tag, which the closing [-] ends.
		DesLabel.text=string.Format("[fffaba]{0}[-]",Helpers.instance.GetLanguageString(id));

		SetData();
	}

	/// <summary>
	/// Returns the panel to mode 0 with both bonus panels hidden. The next SetTypeByOpen recomputes
	/// everything.
	/// </summary>
	public void Recaver()
	{
		currentType=0;
		Attribute_1.SetActive(false);
		Attribute_2.SetActive(false);
	}

	/// <summary>
	/// Sets the data.
	/// </summary>
	private void SetData()
	{
		// Both panels are hidden first, so SetAttribute only turns on the ones the current case
		// needs.
		isAllEquip=true;

		Attribute_1.SetActive(false);
		Attribute_2.SetActive(false);

		if(currentType.Equals(1))
		{
			EquipItems=Helpers.playerData.m_equips.m_equips;

			List<int> temList=new List<int>();

			// Only slots 0 to 10 count. An empty slot among them stops the scan and marks the set
			// as incomplete.
			for(int i=0;i<EquipItems.Length;i++)
			{
				if(i>=11)
				{
					continue;
				}

				if(EquipItems[i]==null||EquipItems[i].m_Item==null)
				{
					isAllEquip=false;

					break;
				}

				temList.Add(int.Parse(EquipItems[i].m_Item.StrongLevel));
			}

			if(isAllEquip)
			{
				// The ascending sort puts the weakest slot first, so temList[0] is the lowest
				// strengthen level and rates the whole set.
				temList.Sort(delegate (int t1,int t2) {
					return (t1 != t2) ? t1.CompareTo(t2) : 0;

				});

				int curStrange=temList[0];

				// Below the first threshold, TargetInt 0 with ExpectInt -1 makes SetAttribute show
				// tier 0 alone, in red.
				if(curStrange<strengTerm[0])
				{
					TargetInt=0;
					ExpectInt=-1;

					SetAttribute();

				}else
				{
					// Every met threshold overwrites the indices, so the last one met wins. With
					// strengTerm [5,10,15] and level 12, i=0 and i=1 match, leaving TargetInt 1
					// and ExpectInt 2. At level 15 the last index matches, giving TargetInt -1 and
					// ExpectInt 2, the case where every tier is reached.
					for(int i=0;i<strengTerm.Count;i++)
					{
						if(curStrange>=strengTerm[i])
						{
							if(i!=strengTerm.Count-1)
							{
								TargetInt=i;
								ExpectInt=i+1;
							}else
							{
								TargetInt=-1;
								ExpectInt=i;
							}
						}
					
					
					}

					SetAttribute();
				}

			}else
			{
				// An incomplete set is shown the same way as one below the first threshold.
				TargetInt=0;
				ExpectInt=-1;
				SetAttribute();
			}
			
		}else if(currentType.Equals(2))
		{
			EquipItems=Helpers.playerData.m_equips.m_equips;


			GemNumLevel=0;

			// Empty slots are skipped here rather than ending the scan, so gems still count when
			// some slots are bare. Only slots 0 to 10, and only stones with a nonzero data id, add
			// their parsed lv.
			for(int i=0;i<EquipItems.Length;i++)
			{
				if(EquipItems[i]==null||EquipItems[i].m_Item==null)
				{
					continue;
				}

				if(i>=11)
				{
					continue;

				}

				List<Stone_Item_Info> temStoneInfo=EquipItems[i].m_Item.GetStone_Item_Info.FindAll(x=>x.strone_data_id!=0);

				foreach (var item in temStoneInfo) 
				{
					GemNumLevel+=int.Parse(item.lv);
				}

			}

			// A zero total takes the same not-reached case as a total below gemTerm[0].
			if(GemNumLevel>0)
			{
				if(GemNumLevel<gemTerm[0])
				{
					TargetInt=0;

					ExpectInt=-1;
					
					SetAttribute();
					
				}else
				{

					// Uses the same last-match selection as the strengthen branch, applied to the
					// gem total.
					for(int i=0;i<gemTerm.Count;i++)
					{

						if(GemNumLevel>=gemTerm[i])
						{

							if(i!=gemTerm.Count-1)
							{
								TargetInt=i;

								ExpectInt=i+1;

							}else
							{
								TargetInt=-1;

								ExpectInt=i;
							}
						}
					
					
					}
					
					SetAttribute();
				}

			}else
			{
				TargetInt=0;
				
				ExpectInt=-1;
				
				SetAttribute();
			}
			
		}else
		{
			EquipItems=Helpers.playerData.m_equips.m_equips;
			
			List<int> temList=new List<int>();
			
			for(int i=0;i<EquipItems.Length;i++)
			{
				if(i>=11)
				{
					continue;
				}

				if(EquipItems[i]==null||EquipItems[i].m_Item==null)
				{
					isAllEquip=false;
					
					break;
				}
				
				// A slot's star value is EquipStart plus ten times EquipQuality, so quality 3 with
				// 4 stars gives 34. The lowest value across slots 0 to 10 rates the set.
				temList.Add(EquipItems[i].m_Item.EquipStart+EquipItems[i].m_Item.EquipQuality*10);
			}
			
			if(isAllEquip)
			{
				temList.Sort(delegate (int t1,int t2) {
					return (t1 != t2) ? t1.CompareTo(t2) : 0;
					
				});
				
				int curStart=temList[0];

				// Tier selection matches the strengthen branch, using startTerm.
				if(curStart<startTerm[0])
				{
					TargetInt=0;
					
					ExpectInt=-1;
					
					SetAttribute();
					
				}else
				{
					for(int i=0;i<startTerm.Count;i++)
					{
						if(curStart>=startTerm[i])
						{
							if(i!=startTerm.Count-1)
							{
								TargetInt=i;
								
								ExpectInt=i+1;

							}else
							{
								TargetInt=-1;

								ExpectInt=i;
							}
						}

					}
					
					SetAttribute();
				}
				
			}else
			{
				TargetInt=0;
				
				ExpectInt=-1;
				
				SetAttribute();
			}

		}


	}

	/// <summary>
	/// Inits the set.
	/// </summary>
	private void Init()
	{
		// Career is read here too, because SetTypeByOpen can call Init before Start has run.
		Career = Helpers.playerInfo.m_career;

		strengTerm=new List<int>();
		gemTerm=new List<int>();
		startTerm=new List<int>();

		// The decoded segments are read by position. Index 0 holds the strengthen thresholds, 1
		// the gem thresholds and 2 the star thresholds, each as comma-separated integers.
		string set_attribute=Helpers.globalVariable.m_properties;

		string[] temSetArray=Helpers.instance.NormalDecode(set_attribute);

		// An empty result leaves m_init false and the three lists empty, so Init runs again on the
		// next Start or SetTypeByOpen.
		if(temSetArray.Length<=0)
		{	
			m_init=false;
			Debug.LogError("策划配置有问题啊,全局表套装属性条件字段");
			return;	
		}

		try 
		{
			// A missing segment only logs an error. The lists that did parse are kept, and m_init
			// still becomes true.
			if(temSetArray.Length>=1)
			{
				string wq=temSetArray[0];
				
				int[] wq2=Helpers.instance.NormalDecodeToInt(wq,',');
				
				for(int i=0;i<wq2.Length;i++)
				{
					strengTerm.Add(wq2[i]);	
				}

			}else
			{
				Debug.LogError("全局字段所有套装属性都没配置");
			}

			if(temSetArray.Length>=2)
			{
				string yq=temSetArray[1];
				
				int[] yq2=Helpers.instance.NormalDecodeToInt(yq,',');
				
				for(int i=0;i<yq2.Length;i++)
				{
					gemTerm.Add(yq2[i]);	
				}
			
			}else
			{
				Debug.LogError("全局字段宝石套装属性没配置");
			}

			if(temSetArray.Length>=3)
			{
				string sj=temSetArray[2];
				
				int[] sj2=Helpers.instance.NormalDecodeToInt(sj,',');
				
				for(int i=0;i<sj2.Length;i++)
				{
					startTerm.Add(sj2[i]);	
				}
			}else
			{
				Debug.LogError("全局字段升星套装属性没配置");
			}

			m_init=true;

		}catch(System.Exception e)
		{
			// Any parse failure logs its message and leaves m_init false. The lists may be partly
			// filled, and the next Init call replaces them with new ones.
			m_init=false;
			Debug.LogError(e.Message);	
		}

	}
	/// <summary>
	/// Assemblies the equip start attribute.
	/// </summary>
	/// <param name="def">Def.</param>
	/// <param name="_list">List.</param>
	private void AssemblyEquipStartAttribute(Suit_propsDef def,ref Dictionary<int,int> _list)
	{
		// The dictionary is cleared first, so afterwards it holds only this def's bonuses. A null
		// def leaves it empty, and zero fields are skipped so they produce no line.
		_list.Clear();

		if(def==null)
			return;

		if(def!=null)
		{
			// Base stats scale with Formula_1: HP, the three min/max attack pairs and both
			// defences.
			if(!def.m_hp.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_hp_max))
				{
					_list[(int)EquipMainAttribute.m_hp_max]+=Formula_1(def.m_hp);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_hp_max,Formula_1(def.m_hp));
				}
			}
		
			if(!def.m_atk_min.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_atk_min))
				{
					_list[(int)EquipMainAttribute.m_atk_min]+=Formula_1(def.m_atk_min);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_atk_min,Formula_1(def.m_atk_min));
				}
			}
			
			if(!def.m_atk_max.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_atk_max))
				{
					_list[(int)EquipMainAttribute.m_atk_max]+=Formula_1(def.m_atk_max);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_atk_max,Formula_1(def.m_atk_max));
				}
			}
			
			if(!def.m_magic_min.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_c_atk_min))
				{
					_list[(int)EquipMainAttribute.m_c_atk_min]+=Formula_1(def.m_magic_min);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_c_atk_min,Formula_1(def.m_magic_min));
				}
			}
			
			if(!def.m_magic_max.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_c_atk_max))
				{
					_list[(int)EquipMainAttribute.m_c_atk_max]+=Formula_1(def.m_magic_max);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_c_atk_max,Formula_1(def.m_magic_max));
				}
			}
			
			if(!def.m_dow_min.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_d_atk_min))
				{
					_list[(int)EquipMainAttribute.m_d_atk_min]+=Formula_1(def.m_dow_min);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_d_atk_min,Formula_1(def.m_dow_min));
				}
			}
			
			if(!def.m_dow_max.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_d_atk_max))
				{
					_list[(int)EquipMainAttribute.m_d_atk_max]+=Formula_1(def.m_dow_max);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_d_atk_max,Formula_1(def.m_dow_max));
				}
			}
			
			if(!def.m_def.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_def))
				{
					_list[(int)EquipMainAttribute.m_def]+=Formula_1(def.m_def);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_def,Formula_1(def.m_def));
				}
			}
		
			if(!def.m_magic_def.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_c_def))
				{
					_list[(int)EquipMainAttribute.m_c_def]+=Formula_1(def.m_magic_def);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_c_def,Formula_1(def.m_magic_def));
				}
			}
			
			// The remaining fields scale with Formula_2. Note the mapping here: m_hit goes to
			// m_cri_attack_value, m_miss to m_cri_defence_value, and m_ren_xin to m_hp_rec_rate.
			if(!def.m_hit.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_cri_attack_value))
				{
					_list[(int)EquipMainAttribute.m_cri_attack_value]+=Formula_2(def.m_hit);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_cri_attack_value,Formula_2(def.m_hit));
				}
			}
			
			if(!def.m_miss.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_cri_defence_value))
				{
					_list[(int)EquipMainAttribute.m_cri_defence_value]+=Formula_2(def.m_miss);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_cri_defence_value,Formula_2(def.m_miss));
				}
			}
			
			if(!def.m_crit.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_cri_rate))
				{
					_list[(int)EquipMainAttribute.m_cri_rate]+=Formula_2(def.m_crit);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_cri_rate,Formula_2(def.m_crit));
				}
			}
			
			if(!def.m_crit_dodge.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_cri_res_value))
				{
					_list[(int)EquipMainAttribute.m_cri_res_value]+=Formula_2(def.m_crit_dodge);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_cri_res_value,Formula_2(def.m_crit_dodge));
				}
			}
			
			if(!def.m_ren_xin.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_hp_rec_rate))
				{
					_list[(int)EquipMainAttribute.m_hp_rec_rate]+=Formula_2(def.m_ren_xin);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_hp_rec_rate,Formula_2(def.m_ren_xin));
				}
			}
			
			if(!def.m_atk_speed.Equals(0))
			{
				if(_list.ContainsKey((int)EquipMainAttribute.m_atk_speed))
				{
					_list[(int)EquipMainAttribute.m_atk_speed]+=Formula_2(def.m_atk_speed);
				}else
				{
					_list.Add((int)EquipMainAttribute.m_atk_speed,Formula_2(def.m_atk_speed));
				}
			}

		}
	}

	/// <summary>
	/// Gets the equip start attribute.
	/// </summary>
	/// <param name="cur">Current.</param>
	public void GetEquipStartAttribute(ref List<string> cur)
	{
		// Appends one line per dictionary entry, in enumeration order, and never clears cur. Keys
		// that CheckAssemblyAttribute handles become range lines. Of the other keys, 7, 9 and 11
		// are left out, and the rest print as "name +value".
		foreach (var item in Attribute_list) 
		{
			string str=string.Empty;

			bool inList=CheckAssemblyAttribute(item.Key,Attribute_list,ref str,false);

			if(inList)
			{
				cur.Add(str);
				continue;
			}

			if(item.Key!=7&&item.Key!=9&&item.Key!=11)
			{
				str=string.Format("{0} +{1}",Helpers.instance.GetAttributeStringByType(item.Key),item.Value);

				cur.Add(str);
			}
		}

	}

	/// <summary>
	/// Only the three min keys produce a line. It reads that key and its paired max key from dic,
	/// where a missing key gives 0 through TryGetValue, and formats "name +first-second", such as
	/// "name +120-180". Any other type returns false and leaves str untouched.
	/// </summary>
	private bool CheckAssemblyAttribute(int type,Dictionary<int,int> dic,ref string str,bool showColor)
	{
		bool flag=false;
		
		if(type.Equals((int)EquipMainAttribute.m_atk_min))
		{	
			int big;
			
			int small=0;
			
			dic.TryGetValue((int)EquipMainAttribute.m_atk_min,out big);
			
			dic.TryGetValue((int)EquipMainAttribute.m_atk_max,out small);
			
			str=string.Format("{0} +{1}-{2}",
			                  Helpers.instance.GetAttributeStringByType((int)EquipMainAttribute.m_atk_min),
			                  big,
			                  small);
			
			flag=true;	
		}else if(type.Equals((int)EquipMainAttribute.m_c_atk_min))
		{	
			int big;
			
			int small=0;
			
			dic.TryGetValue((int)EquipMainAttribute.m_c_atk_min,out big);
			
			dic.TryGetValue((int)EquipMainAttribute.m_c_atk_max,out small);
			
			str=string.Format("{0} +{1}-{2}",
			                  Helpers.instance.GetAttributeStringByType((int)EquipMainAttribute.m_c_atk_min),
			                  big,
			                  small);
			
			flag=true;	
		}else if(type.Equals((int)EquipMainAttribute.m_d_atk_min))
		{	
			int big;
			
			int small=0;
			
			dic.TryGetValue((int)EquipMainAttribute.m_d_atk_min,out big);
			
			dic.TryGetValue((int)EquipMainAttribute.m_d_atk_max,out small);
			
			str=string.Format("{0} +{1}-{2}",
			                  Helpers.instance.GetAttributeStringByType((int)EquipMainAttribute.m_d_atk_min),
			                  big,
			                  small);
			
			flag=true;	
		}
		
		return flag;	
	}

	/// <summary>
	/// Sets the attribute.
	/// </summary>
	private void SetAttribute()
	{
		// Three cases follow from the indices. TargetInt set with ExpectInt -1 shows that tier
		// alone in panel 1, red, with text 950179. TargetInt -1 shows tier ExpectInt alone in
		// panel 1, green, with text 950180. Otherwise panel 1 shows tier TargetInt in green and
		// panel 2 shows tier ExpectInt in red.
		if(currentType.Equals(1)||currentType.Equals(3))
		{
			// Strengthen and star modes share this code and differ only in the threshold list and
			// the condition text id.
			List<int> targetTerm=(currentType.Equals(1))?strengTerm:startTerm;

			int moreAttString=(currentType.Equals(1))?906601:906603;

			if(TargetInt!=-1&&ExpectInt==-1)
			{
				Attribute_1.SetActive(true);

				// The Suit_propsDef id is the decimal concatenation of type, career and threshold.
				// For example, type 1, career 2 and threshold 10 give 1210. If no def is found,
				// the panel stays active with its earlier texts.
				Suit_propsDef propsData=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[TargetInt])));

				if(propsData!=null)
				{
					AssemblyEquipStartAttribute(propsData,ref Attribute_list);

					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);


					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(moreAttString),propsData.m_terms);
					
					Activi_1.text=Helpers.instance.GetLanguageString(950179);

					// Lines fill the labels in order. Labels past the line count are blanked, and
					// lines past the label count are not shown.
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}

						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.red;
					}

					Condition_1.color=Color.red;
					
					Activi_1.color=Color.red;
					
					// Activi_1 is moved to an x offset equal to Condition_1's rendered width.
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);


				}

			}else if(TargetInt==-1&&ExpectInt!=-1)
			{
				Attribute_2.SetActive(false);

				Suit_propsDef propsData=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[ExpectInt])));
				
				if(propsData!=null)
				{
					AssemblyEquipStartAttribute(propsData,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);

					Attribute_1.SetActive(true);
					
					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(moreAttString),propsData.m_terms);
					
					Activi_1.text=Helpers.instance.GetLanguageString(950180);

					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}
						
						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.green;
					}
					
					Condition_1.color=Color.green;
					
					Activi_1.color=Color.green;
					
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);

				}
			}else
			{
				// Both tiers go through the shared Attribute_list one after the other, so the
				// target tier's labels must be written before the expect tier refills the
				// dictionary.
				Attribute_1.SetActive(true);
				
				Attribute_2.SetActive(true);

				//Target
				Suit_propsDef propsData1=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[TargetInt])));
				
				if(propsData1!=null)
				{
					AssemblyEquipStartAttribute(propsData1,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					
					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(moreAttString),propsData1.m_terms);
					
					Activi_1.text=Helpers.instance.GetLanguageString(950180);
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}
						
						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.green;
					}
					
					Condition_1.color=Color.green;
					
					Activi_1.color=Color.green;
					
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);
					
				}

				//Expect
				Suit_propsDef propsData2=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[ExpectInt])));
				
				if(propsData2!=null)
				{
					AssemblyEquipStartAttribute(propsData2,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					
					Condition_2.text=string.Format(Helpers.instance.GetLanguageString(moreAttString),propsData2.m_terms);
					
					Activi_2.text=Helpers.instance.GetLanguageString(950179);
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_2_label[i].text=string.Empty;
							continue;
						}
						
						attribute_2_label[i].text=allStrings[i];
						
						attribute_2_label[i].color=Color.red;
					}
					
					Condition_2.color=Color.red;
					
					Activi_2.color=Color.red;
					
					Activi_2.transform.localPosition=new Vector3(Condition_2.localSize.x,0,0);
				}
			}
		
		}else
		{
			// Gem mode uses gemTerm and condition text 906602. Any type other than 1 and 3 also
			// lands here.
			List<int> targetTerm=gemTerm;

			if(TargetInt!=-1&&ExpectInt==-1)
			{
				Attribute_1.SetActive(true);
				
				Suit_propsDef propsData=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[TargetInt])));
				
				if(propsData!=null)
				{
					AssemblyEquipStartAttribute(propsData,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					
					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(906602),propsData.m_terms);
					
					Activi_1.text=Helpers.instance.GetLanguageString(950179);
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}
						
						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.red;
					}
					
					Condition_1.color=Color.red;
					
					Activi_1.color=Color.red;
					
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);
					
					
				}
				
			}else if(TargetInt==-1&&ExpectInt!=-1)
			{
				Attribute_2.SetActive(false);
				
				Suit_propsDef propsData=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[ExpectInt])));
				
				if(propsData!=null)
				{
					AssemblyEquipStartAttribute(propsData,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					Attribute_1.SetActive(true);
					
					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(906602),propsData.m_terms);
					
					// The gem panel text puts the current GemNumLevel total between two language
					// strings, inside parentheses.
					Activi_1.text="("+Helpers.instance.GetLanguageString(950181)+GemNumLevel+Helpers.instance.GetLanguageString(950065)+")";
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}
						
						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.green;
					}
					
					Condition_1.color=Color.green;
					
					Activi_1.color=Color.green;
					
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);
					
				}
			}else
			{
				Attribute_1.SetActive(true);
				
				Attribute_2.SetActive(true);
				
				//Target
				Suit_propsDef propsData1=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[TargetInt])));
				
				if(propsData1!=null)
				{
					AssemblyEquipStartAttribute(propsData1,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					
					Condition_1.text=string.Format(Helpers.instance.GetLanguageString(906602),propsData1.m_terms);
					
					Activi_1.text="("+Helpers.instance.GetLanguageString(950181)+GemNumLevel+Helpers.instance.GetLanguageString(950065)+")";
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_1_label[i].text=string.Empty;
							continue;
						}
						
						attribute_1_label[i].text=allStrings[i];
						
						attribute_1_label[i].color=Color.green;
					}
					
					Condition_1.color=Color.green;
					
					Activi_1.color=Color.green;
					
					Activi_1.transform.localPosition=new Vector3(Condition_1.localSize.x,0,0);
				
				}

				
				//Expect
				Suit_propsDef propsData2=Suit_propsDefManager.instance.GetDataByID(int.Parse(string.Format("{0}{1}{2}",currentType,Career,targetTerm[ExpectInt])));
				
				if(propsData2!=null)
				{
					AssemblyEquipStartAttribute(propsData2,ref Attribute_list);
					
					List<string> allStrings=new List<string>();
					
					GetEquipStartAttribute(ref allStrings);
					
					
					Condition_2.text=string.Format(Helpers.instance.GetLanguageString(906602),propsData2.m_terms);
					
					Activi_2.text=Helpers.instance.GetLanguageString(950179);
					
					for(int i=0;i<attribute_1_label.Count;i++)
					{
						if(i>=allStrings.Count)
						{
							attribute_2_label[i].text=string.Empty;
							continue;
						}
						
						attribute_2_label[i].text=allStrings[i];
						
						attribute_2_label[i].color=Color.red;
					}
					
					Condition_2.color=Color.red;
					
					Activi_2.color=Color.red;
					
					Activi_2.transform.localPosition=new Vector3(Condition_2.localSize.x,0,0);
					
				}

			
			}	
			
		}

	}

	/// <summary>
	/// Formulas the 1.
	/// </summary>
	/// <returns>The 1.</returns>
	/// <param name="normal">Normal.</param>
	private int Formula_1(int normal)
	{	
		// For player level L this computes floor(((0.15·L² + 5L)·0.0225)·normal). At L 10 the
		// factor is 1.4625, so normal 100 gives 146.
		int value=0;
		
		value=Mathf.FloorToInt((float)((Mathf.Pow(Helpers.playerInfo.m_level,2)*0.15f+Helpers.playerInfo.m_level*5)*0.0225)*normal);
		
		return value;	
	}

	/// <summary>
	/// Formulas the 2.
	/// </summary>
	/// <returns>The 2.</returns>
	/// <param name="normal">Normal.</param>
	private int Formula_2(int normal)
	{	
		// For player level L this computes floor(L^1.8·(5 + 0.95L)·0.018·0.36/11·normal). At L 10
		// the factor is about 0.539, so normal 100 gives 53.
		int value=0;
		
		value=Mathf.FloorToInt((float)(Mathf.Pow(Helpers.playerInfo.m_level,1.8f)*(5+Helpers.playerInfo.m_level*0.95f)*0.018*Mathf.Pow(0.6f,2)/11)*normal);	
		
		return value;
	}
}
