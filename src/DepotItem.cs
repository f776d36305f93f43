/*
 * Shows one slot of the turntable depot and can ask the server to move its item into the bag. Set
 * fills the icon, quality frame, count and binding marker from a PropData, or blanks them when the
 * data is null. ExtractOnClick then uses the stored m_prop to build a c2gs_luturntablehouse_to_bag
 * request.
 */
using UnityEngine;

public class DepotItem : Prop
{
    public override void Set(PropData data)
    {
        this.m_prop = data;
        // Null data hides every child widget but still activates the slot itself, so an empty cell
        // stays visible.
        if (this.m_prop == null)
        {
            this.m_sprite.gameObject.SetActive(false);
            this.m_quality.gameObject.SetActive(false);
            this.m_number.gameObject.SetActive(false);
            if (this.m_binding != null)
            {
                this.m_binding.SetActive(false);
            }
            base.gameObject.SetActive(true);
        }
        else
        {
            // When def is null, the child widgets keep whatever visibility a previous Set gave
            // them; only the root object is activated.
            if (this.m_prop.def != null)
            {
                this.m_sprite.gameObject.SetActive(true);
                this.m_quality.gameObject.SetActive(true);
                this.m_number.gameObject.SetActive(true);
                this.m_sprite.spriteName = this.m_prop.def.m_bagicon;
                this.m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(this.m_prop.def.m_quality);
                this.m_number.text = this.m_prop.number.ToString();
                if (this.m_binding != null)
                {
                    this.m_binding.SetActive(this.m_prop.binding);
                }
            }
            base.gameObject.SetActive(true);
        }
    }

    public void ExtractOnClick()
    {
        if (this.m_prop != null)
        {
            // Checks for room for one item; when the bag is full a localized message is raised and
            // nothing is sent.
            if (Helpers.BagIsFull(1, false))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904065));
            }
            else
            {
                ProtoNetWorkMessage.c2gs_luturntablehouse_to_bag obj2 = new ProtoNetWorkMessage.c2gs_luturntablehouse_to_bag();
                // Type 0 with the item's PackagePos as index names the single slot to move.
                obj2.type = 0;
                obj2.index = this.m_prop.prop.PackagePos;
                SingleInstance.SingleInstance<MapServer>.instance.Send(obj2, ProtoNetWorkMessage.GameCode.cmd_c2gs_luturntablehouse_to_bag);
            }
        }
    }
}
