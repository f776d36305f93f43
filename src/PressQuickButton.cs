/*
 * Turns a long press into a shortcut: holding the button for more than one second opens the system
 * settings UI on its auto-drink page, once per press.
 */
using UnityEngine;

public class PressQuickButton : MonoBehaviour
{
    UIButton m_button;
    bool isPress;
    float m_time;

	void Start ()
    {
        m_button = GetComponent<UIButton>();
        UIEventListener.Get(gameObject).onPress = OnPressd;
    }
	
    void FixedUpdate()
    {
        if (isPress)
        {
            m_time += Time.deltaTime;
            // Clearing isPress here stops repeated opens until the next press, and the timer
            // resets on the following step.
            if (m_time > 1f)
            {
                isPress = false; 
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISystem>().ShowType(SettingBtnType.AutoDrink);
            }
        }
        else
        {
            m_time = 0f;
        }
    }

    public void OnPressd(GameObject go,bool state)
    {
        isPress = state;
    }

    public void OnReleased()
    {
        m_time = 0f;
        isPress = false;
    }
}
