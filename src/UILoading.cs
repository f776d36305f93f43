/*
 * Loading screen panel that survives scene loads, picks a random background, tracks progress with
 * a slider and a moving effect, and shows one random tip. Start compares the screen's aspect ratio
 * against 16:9 to choose tablet textures or widen the panel. MeshSetOver runs once the mesh is
 * built; it looks up the child widgets, scales their positions by that ratio and fills them.
 * Closing goes through CloseLoading, and Hide deletes the panel and its loaded resource.
 */
using System;
using UnityEngine;
using UnityCommon.ResLoader;

public class UILoading : UIPanelBase<UIPanelControl,UILoadingData>
{
	/// <summary>
	/// Standard and tablet background textures, chosen by bpaid.
	/// </summary>
	private string[] str = new string[]{
		"Texture/loading01",
		"Texture/loading02",
		"Texture/loading03",
		"Texture/loading04",
	};

	private string[] strpaid = new string[]{
		"Texture/ipad_loading01",
		"Texture/ipad_loading02",
		"Texture/ipad_loading03",
		"Texture/ipad_loading04",
	};
	
	private GameObject effect;
	private CloseLoading closeLoading;
	private UISlider m_slider;
	private UITexture m_tex;
	private UILabel m_tips1;
	private UILabel m_tips2;
	private UILabel m_tips3;
	private GameObject m_xiaotieshi;
	/// <summary>
	/// Last progress passed to SetPer, used to move the effect by the difference.
	/// </summary>
	private float m_per;
	private bool bpaid = false;
	private Vector3 m_x;

	/// <summary>
	/// Aspect ratio relative to 16:9; also scales the tip and sprite positions.
	/// </summary>
	private float scaleheight;
	private UISprite m_spr;
	public override UIAnchorEnum SetAnchor ()
	{
		return base.SetAnchor ();
	}

	void Start()
	{
		name = "Loading";
		InitResource("Loading",null);
		DontDestroyOnLoad (this);
		transform.localPosition = new Vector3 (0, 0, -600);

		float normafloat = 16f/9f;
		float scale = Screen.width*1f/Screen.height*1f;
		scaleheight = scale/normafloat;
		// E.g. 1024x768 gives 1.333/1.778 = 0.75, so tablet textures; 1920x1080 gives 1.0, so
		// standard ones.
		if(scaleheight <= 0.8f){
			bpaid = true;
		}else if( scaleheight > 0.8f && scaleheight <= 1f ){
			bpaid = false;
		}else{
			// Wider than 16:9: x and z are stretched, e.g. 2436x1125 gives about 1.22.
			transform.localScale = new Vector3(transform.localScale.x*scaleheight,transform.localScale.y,transform.localScale.z*scaleheight);
		}
	}

	public override void Show (){
		base.Show ();
		// The widgets exist only after the mesh is set up.
		if (m_isMeshSetOver)
		{
			if(bpaid){
				m_tex.mainTexture = Resources.Load(strpaid[UnityEngine.Random.Range(0,2)]) as Texture2D;
			}else{
				m_tex.mainTexture = Resources.Load(str[UnityEngine.Random.Range(0,2)]) as Texture2D;
			}
		}
	}
	public override void Hide ()
	{
		// Removes the panel and unloads the Loading resource instead of calling base Hide.
		UIManager.instance.DelUI<UILoading>();
		ResourceSystem.DelResource("Loading");
	}

	public void SetPer(float per){
		if(m_slider != null){
			m_slider.value = per;
			// The effect moves by the progress gained times the bar width, minus 5; width 800
			// going from 0.25 to 0.5 moves it 195.
			m_x += new Vector3((per - m_per) * m_slider.foregroundWidget.width - 5,0,0);
            effect.transform.localPosition = m_x;
			m_per = per;
		}
	}

	public void close(){
		// Defers closing to the end of the frame through the coroutine component.
		closeLoading.close();
	}

	protected override void MeshSetOver ()
	{
		base.MeshSetOver ();
		m_slider = m_meshController.gameObject.GetComponentInChildren<UISlider>();
		m_slider.value = m_per;
		effect = m_meshController.transform.FindChild("ui_jindutiao").gameObject;
		m_x = effect.transform.localPosition;
		m_tex = m_meshController.transform.FindChild("Texture").GetComponent<UITexture>();
		m_tips1 = m_meshController.transform.FindChild("t1/Tips1").GetComponent<UILabel>();
		m_tips2 = m_meshController.transform.FindChild("t2/Tips2").GetComponent<UILabel>();
		m_tips3 = m_meshController.transform.FindChild("t3/Tips3").GetComponent<UILabel>();
		m_spr = m_meshController.transform.FindChild("name").GetComponent<UISprite>();

		m_xiaotieshi = m_meshController.transform.FindChild("Sprite").gameObject;

		UILabel[] arr = new UILabel[]{
			m_tips1,
			m_tips2,
			m_tips3,
		};
		UnityEngine.Object obj;
		if(bpaid){
			obj = Resources.Load(strpaid[UnityEngine.Random.Range(0, str.Length) % str.Length]);
		}else{
			obj = Resources.Load(str[UnityEngine.Random.Range(0, str.Length) % str.Length]);
		}
		m_tex.mainTexture = obj as Texture;
        m_xiaotieshi.transform.localPosition = new Vector3(m_xiaotieshi.transform.localPosition.x * scaleheight, m_xiaotieshi.transform.localPosition.y, m_xiaotieshi.transform.localPosition.z);
		m_tips1.transform.localPosition = new Vector3(m_tips1.transform.localPosition.x, m_tips1.transform.localPosition.y * scaleheight, m_tips1.transform.localPosition.z);
		m_tips2.transform.localPosition = new Vector3(m_tips2.transform.localPosition.x, m_tips2.transform.localPosition.y * scaleheight, m_tips2.transform.localPosition.z);

		m_tips3.transform.localPosition = new Vector3(m_tips3.transform.localPosition.x, m_tips3.transform.localPosition.y * scaleheight, m_tips3.transform.localPosition.z);

		closeLoading = m_meshController.transform.GetComponent<CloseLoading>();

		m_spr.gameObject.SetActive (Define.ShowName);

		//读取语言

		int beginLoadingStr = 1000;

		int maxCount = GlobalVariableDefManager.instance.GetDataByID ((int)CommonEnum.GLOBALVARIABLE.LOADING).m_loadingStringLength;
		
		// With maxCount 20, the index is 0..18, so ids 1000..1018 are read.
		int randomidx = UnityEngine.Random.Range (0, maxCount - 1);
				
		string loadtips = LanguageManager.instance.GetValueById (beginLoadingStr + randomidx);
		
		int strlength = loadtips.Length;

        int resetLength = 11;

        int index = 0;

        bool isEnd = false;

        // The first label gets the whole tip; the other two are hidden.
        foreach (UILabel label in arr)
        {
            label.gameObject.SetActive(true);

            if (isEnd)
            {
                label.gameObject.SetActive(false);
            }
            else
            {
                label.text = loadtips;

                isEnd = true;
            }
        }
	}
}
