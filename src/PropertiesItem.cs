/*
 * Shows one attribute change on its own label and sprite. It uses the same name codes and Num
 * formatting as ChangeProperties but colors the label through UILabel.color instead of color tags.
 */
using UnityEngine;

public class PropertiesItem : MonoBehaviour {
    [SerializeField] private UISprite m_upOrDown;
    [SerializeField] private UILabel str;

    public void SetData(string name,int num,string spriteName)
    {
        SetName(name, num);
        m_upOrDown.spriteName = spriteName;
        // A zero amount is colored red, like a negative one.
        str.color = num > 0 ? Color.green : Color.red;
    }
    private void SetName(string name, int num)
    {
        switch (name)
        {
            case "1":
                str.text = Helpers.Language(30001) + " " + Num(num, int.Parse(name));
                break;
            case "2":
                str.text = Helpers.Language(30001) + " " + Num(num, int.Parse(name));
                break;
            case "3":
                str.text = Helpers.Language(30002) + " " + Num(num, int.Parse(name));
                break;
            case "4":
                str.text = Helpers.Language(30002) + " " + Num(num, int.Parse(name));
                break;
            case "5":
                str.text = Helpers.Language(30005) + " " + Num(num, int.Parse(name));
                break;
            case "6":
                str.text = Helpers.Language(30005) + " " + Num(num, int.Parse(name));
                break;
            default:
                str.text = name + "  " + Mathf.Abs(num);
                break;
        }
    }
    private string Num(int num, int type)
    {
        // Even codes read " 0 - n" and odd codes " n - 0", with n the absolute amount. Code "3"
        // with -8 gives language text 30002, then two spaces, then "8 - 0".
        if (type % 2 == 0) return " 0 - " + Mathf.Abs(num);
        return " " + Mathf.Abs(num) + " - 0";
    }
}
