/*
 * Turns a list of attribute changes into colored text lines and raises one UI event per entry,
 * carrying that text and an up or down sprite name. SetProperties walks the list. SetData wraps
 * the label from SetName in a color tag chosen by the sign of the change. SetName, with Num,
 * builds the label for the known name codes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeProperties : MonoBehaviour
{
    [SerializeField] private UIGrid GridBot;
    [SerializeField] private GameObject pre;
    [SerializeField] private TweenPosition pos;

    private List<PropertiesItem> upList = new List<PropertiesItem>();
    private List<PropertiesItem> downList = new List<PropertiesItem>();
    /// <summary>
    /// Restarts the tween from the lower position to the upper one. ResetToBeginning before
    /// PlayForward makes a repeat call replay from the start rather than from wherever the last run
    /// stopped.
    /// </summary>
    private void ChangePos()
    {
        pos.from = new Vector3(858, -374, 0);
        pos.to = new Vector3(858, 500, 0);
        this.pos.enabled = true;
        pos.ResetToBeginning();
        pos.PlayForward();
    }

    public void SetProperties(List<PropertiesDate> DataList)
    {
        for (int i = 0; i < DataList.Count; i++) 
        {
            string str =  SetData(DataList[i].nameStr, DataList[i].num);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewPropertise, str, DataList[i].sprName);
        }
    }
    private string SetData(string name,int num)
    {
        // Zero counts as a decrease, so a num of 0 gets the second color tag, the same as a
        // negative value.
        string str = num > 0 ? "[32CD32]" + SetName(name,num) + "[-]" : "[DC143C]" + SetName(name, num) + "[-]";
        return str;
    }
    private string SetName(string name,int num)
    {
        // Codes "1" to "6" pair up on three language keys. Odd codes put the amount on the left
        // and even codes on the right, through Num. Any other name is shown as it is, followed by
        // two spaces and the absolute amount.
        switch (name)
        {
            case "1":
                return Helpers.Language(30001) + " " + Num(num, int.Parse(name));
            case "2":
                return Helpers.Language(30001) + " " + Num(num, int.Parse(name));
            case "3":
                return Helpers.Language(30002) + " " + Num(num, int.Parse(name));
            case "4":
                return Helpers.Language(30002) + " " + Num(num, int.Parse(name));
            case "5":
                return Helpers.Language(30005) + " " + Num(num, int.Parse(name));
            case "6":
                return Helpers.Language(30005) + " " + Num(num, int.Parse(name));
        }
        return name + "  " + Mathf.Abs(num);
    }
    private string Num(int num,int type)
    {
        // Example: type 2 with num -15 gives " 0 - 15", and type 1 with num 15 gives " 15 - 0".
        // The sign is dropped here and shows only through the color chosen in SetData.
        if (type % 2 == 0) return " 0 - " + Mathf.Abs(num);
        return     " " + Mathf.Abs(num) + " - 0";
    }
}
