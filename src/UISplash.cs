/*
 * Splash screen. It picks a background texture or a scale from the screen's aspect ratio, and
 * exposes setters for the progress bar and status label.
 */
using UnityEngine;

public class UISplash : MonoBehaviour {
    private const string paid = "Texture/ipad_init";
    private const string self = "Texture/init";
    [SerializeField]
    GameObject effect;
    [SerializeField]
    UISlider m_slider;
    [SerializeField]
    UILabel m_lable;
    Vector3 m_x;
    float m_per = 0;
    [SerializeField] UITexture m_texture;

    // Use this for initialization
    void Awake()
    {
        m_x = effect.transform.localPosition - new Vector3(m_slider.foregroundWidget.width - 15, 0, 0);
    } 
	// Use this for initialization
	void Start () {
        // The design aspect is 16:9 (1.7777778). The ratio compares the screen with it. For
        // example, 1024x768 gives 1.333 / 1.778 = 0.75.
        float design = 1.7777778f;
        float screen = (float)Screen.width / (float)Screen.height;
        float ratio = screen / design;
        // A ratio of 0.8 or less, such as 0.75 for 4:3, loads the first texture. A ratio above 0.8
        // up to 1, such as exactly 16:9, loads the second.
        if (ratio <= 0.8f)//4:3~3:4
        {
            m_texture.mainTexture = Resources.Load(paid) as Texture2D;
        }
        else if (ratio > 0.8f && ratio <= 1f)//3:4~9:16
        {
            m_texture.mainTexture = Resources.Load(self) as Texture2D;
        }
        else//9：16
        {
            // Wider screens keep the texture and stretch x and z by the ratio. For example, a 2:1
            // screen gives 1.125.
            transform.localScale = new Vector3(transform.localScale.x * ratio, transform.localScale.y, transform.localScale.z * ratio);
        }
	}
	
    public void SetPre(float per)
    {
        // Progress is ignored when no slider is assigned.
        if (m_slider != null)
        {
            m_slider.value = per;
            m_per = per;
        }
    }

    public void SetText( string str )
    {
        m_lable.text = str;
    }
}
