using UnityEngine;

public class PackageButtonEvent : MonoBehaviour
{
    [SerializeField] GameObject m_reminder;
    private TimeCounter m_counter;

    TweenPosition tp;
    Vector3 oldpos;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickCallBack;
        m_counter = new TimeCounter();
        tp = GetComponent<TweenPosition>();
        // Update writes the position every frame, so this captured spot is where the button always
        // returns.
        oldpos = transform.position;
        // Invoked by name, so renaming Shacke silently stops it. Every 5 seconds it rearms a 0.5
        // second shake, which plays only while the bag is full.
        InvokeRepeating("Shacke", 1, 5);
    }

    void OnClickCallBack(GameObject go)
    {
        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true, () =>
        {
            UIManager.instance.OpenUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        });
    }

    float shakeAmount = 0.01f;
    float decreaseFactor = 1;
    float time = 0.5f;
    private void Shacke()
    {
        time = 0.5f;
    }

    void Update()
    {

        if (Helpers.BagIsFull(1) && !m_reminder.activeInHierarchy)
        {
            m_reminder.SetActive(true);
        }
        else if (!Helpers.BagIsFull(1) && m_reminder.activeInHierarchy)
        {
            m_reminder.SetActive(false);
        }
        if (Helpers.BagIsFull(1) && time > 0)
        {
            var temp = Random.insideUnitSphere * shakeAmount;
            transform.position = oldpos + temp;
            time -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            transform.position = oldpos;
        }
    }
}
