/*
 * Keeps a status bar's clock, battery fill and network signal bars up to date. Awake subscribes to
 * ping and battery events from UIEventManager, and OnDestroy removes the same handlers. Start
 * schedules a battery poll every 300 seconds and a clock refresh aligned to whole minutes.
 * SetPing_Show buckets ping values into one to four bars. Battery percentages from the event and
 * from the poll both go through SetBatteryPer.
 */
using System;
using System.IO;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class BatteryTimePing : MonoBehaviour
{
    [SerializeField]
    protected UILabel m_timer;
    [SerializeField]
    protected UISprite m_battery;
    [SerializeField]
    protected UISprite m_state;
    [SerializeField]
    protected UILabel m_batteryLabel;
    /// <summary>
    /// Must hold at least four sprites, because SetPingSpr addresses indices 0 to 3 directly.
    /// </summary>
    [SerializeField]
    protected UISprite[] sprite_pings;

    private const string wifi = "icon_WIFI";
    private const string fourg = "icon_4G";

    #region UnityBase
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<long>(UIEventEnum.PingValue, SetPing_Show);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.BatteryChange, SetBatteryPer);
    }

    // Use this for initialization
    void Start()
    {
        // The method is invoked by name, so renaming UpdataBattery stops the poll without an
        // error; the zero delay reads the battery once right away.
        InvokeRepeating("UpdataBattery", 0.0f, 300.0f);
        DateTime now = DateTime.Now;
        // The first call lands on the next minute boundary: at 10:15:42 the delay is 60 - 42 = 18
        // seconds, and after that it repeats every 60 seconds.
        InvokeRepeating("UpdateTimer", 60.0f - now.Second, 60.0f);
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        // Uses the same method groups as Awake, so the manager no longer calls back into this
        // destroyed component.
        SingleInstance<UIEventManager>.instance.RemoveEvent<long>(UIEventEnum.PingValue, SetPing_Show);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.BatteryChange, SetBatteryPer);
    }
    #endregion

    #region ShowPing&Battery
    void UpdataBattery()
    {
        GetBatteryLevel();
        SetBatteryPer(SingleInstance<Helpers>.instance.batteryValue);
    }

    void UpdateTimer()
    {
        DateTime now = DateTime.Now;
        m_timer.text = string.Format("{0}:{1}", now.Hour.ToString().PadLeft(2, '0'), now.Minute.ToString().PadLeft(2, '0'));
    }

    /// <summary>
    /// Parses the capacity file as an integer percentage into Helpers.batteryValue; any failure,
    /// such as a missing file or non-numeric text, falls back to AllSDKManager.BatteryState
    /// instead.
    /// </summary>
    void GetBatteryLevel()
    {
        try
        {
            string batteryLevel = File.ReadAllText("/sys/class/power_supply/battery/capacity");
            SingleInstance<Helpers>.instance.batteryValue = int.Parse(batteryLevel);
        }
        catch (System.Exception)
        {
            MonoSingleInstanceDontDestroy<AllSDKManager>.instance.BatteryState();
        }
    }

    public void SetPing_Show(long pingValue)
    {
        // Upper bounds are exclusive: 79 gives four bars, 80 gives three, 200 gives two, and 240
        // or more gives one.
        if (pingValue < 80)
        {
            SetPingSpr(4);
        }
        else if (pingValue < 160)
        {
            SetPingSpr(3);
        }
        else if (pingValue < 240)
        {
            SetPingSpr(2);
        }
        else
        {
            SetPingSpr(1);
        }
    }

    void SetPingSpr(int sprcount)
    {
        // When neither LAN nor carrier data is reachable, the state icon keeps its previous
        // sprite.
        if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            m_state.spriteName = wifi;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            m_state.spriteName = fourg;
        }
        // Only the colours of bars being shown are set; a value outside 1 to 4 leaves every bar
        // unchanged.
        switch (sprcount)
        {
            case 1:
                sprite_pings[0].color = Color.red;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(false);
                sprite_pings[2].gameObject.SetActive(false);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 2:
                sprite_pings[0].color = Color.yellow;
                sprite_pings[1].color = Color.yellow;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(false);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 3:
                sprite_pings[0].color = Color.green;
                sprite_pings[1].color = Color.green;
                sprite_pings[2].color = Color.green;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(true);
                sprite_pings[3].gameObject.SetActive(false);
                break;
            case 4:
                sprite_pings[0].color = Color.green;
                sprite_pings[1].color = Color.green;
                sprite_pings[2].color = Color.green;
                sprite_pings[3].color = Color.green;
                sprite_pings[0].gameObject.SetActive(true);
                sprite_pings[1].gameObject.SetActive(true);
                sprite_pings[2].gameObject.SetActive(true);
                sprite_pings[3].gameObject.SetActive(true);
                break;
        }
    }

    void SetBatteryPer(int per)
    {
        // Maps a 0 to 100 percentage onto the sprite's 0 to 1 fill, so 75 becomes 0.75.
        float _per = per * 0.01f;
        m_battery.fillAmount = _per;
    }

    void SetTimer(string timer)
    {
        m_timer.text = timer;
    }

    #endregion
}
