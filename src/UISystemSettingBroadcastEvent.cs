/*
 * UISystemSettingBroadcastEvent is the SettingBroadcast event hub the settings panels subscribe
 * to.
 */
using UnityEngine;
using UnityCommon;

public class UISSBE : SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>
{
    
}

public class UISystemSettingBroadcastEvent : EventControler<SettingBroadcast>
{

}
