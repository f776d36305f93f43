/*
 * Overlay for the guild warehouse that shows either log lines or rule text, chosen by
 * OnOpenHandler's tag. Start loads the rule text once and wires the close button. With tag true,
 * SetItem turns each GuildInfo.warehouse_logs entry into a localized line on a pooled UILabel
 * cloned from LogItem. With tag false, the labels are blanked and RuleLabel is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SingleInstance;

public class logpanel : MonoBehaviour {
    [SerializeField]
    protected UIPanel Panel;

    [SerializeField]
    protected UIGrid Grid;

    [SerializeField]
    protected UILabel TagLabel;

    [SerializeField]
    protected UILabel LogItem;

    [SerializeField]
    protected UILabel RuleLabel;

    [SerializeField]
    protected GameObject CloseBtn;

    private List<UILabel> m_list = new List<UILabel>();

    void Awake() {

    }

    private void Start() {
        // Literal "/n" in the language string is turned into newlines for the multi-line rule
        // text.
        string rule = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70589).Replace("/n", "\n");
        RuleLabel.text = rule;
        UIEventListener.Get(CloseBtn).onClick += CloseHandler;
    }

    private void OnDestroy() {
        UIEventListener.Get(CloseBtn).onClick -= CloseHandler;
    }

    public void OnOpenHandler(bool tag) {
        Panel.transform.localPosition = new Vector3(0f, -50f, 0f);
        Panel.clipOffset = Vector2.zero;
        gameObject.SetActive(true);
        TagLabel.text = tag ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70598) : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70599);

        if (tag) {
            RuleLabel.gameObject.SetActive(false);
            SetItem();
        } else {
            // Labels are only blanked, not hidden, so old log lines do not overlap the rule view.
            m_list.ForEach(x => {
                x.text = string.Empty;
            });
            RuleLabel.gameObject.SetActive(true);
        }
    }

    private void SetItem() {
        // Every pooled label is cleared first. When there are fewer logs than labels, the extra
        // labels stay active with empty text.
        m_list.ForEach(x => {
            x.text = string.Empty;
        });
        for (int i = 0; i < SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_logs.Count; i++) {
            ProtoNetWorkMessage.warehouse_log log = SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_logs[i];
            ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(log.item_data_id);
            string ItemName = def != null ? def.m_name : string.Empty;
            // Role 0, role 1 and any other value each pick their own language string for the
            // writer's position.
            string position = log.role == 0 ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950045) : (log.role == 1 ? SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950046) : SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950047));
            string label = string.Empty;
            // Type 1 and type 2 each select their own template, and any other type uses the third.
            // All three take position, role_name and the item name as arguments.
            if (log.type.Equals(1)) {
                label = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70557), position, log.role_name, ItemName);
            } else if (log.type.Equals(2)) {
                label = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70558), position, log.role_name, ItemName);
            } else {
                label = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70559), position, log.role_name, ItemName);
            }
            if (i < m_list.Count) {
                m_list[i].text = label;
                m_list[i].gameObject.SetActive(true);
            } else {
                GameObject go = NGUITools.AddChild(Grid.gameObject, LogItem.gameObject);
                go.transform.localPosition = LogItem.transform.localPosition;
                go.transform.localRotation = LogItem.transform.localRotation;
                go.transform.localScale = LogItem.transform.localScale;
                go.SetActive(true);
                UILabel _item = go.GetComponent<UILabel>();
                _item.text = label;
                m_list.Add(_item);
                // Layout is requested only when a label is added; reused labels keep their grid
                // slots.
                Grid.repositionNow = true;
            }
        }
    }

    private void CloseHandler(GameObject go) {
        gameObject.SetActive(false);
    }

}
