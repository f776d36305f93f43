// Stands in for NGUI 3's UIDragScrollView: lets drags on an object scroll a scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
