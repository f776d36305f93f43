/*
 * Renders one offered task: Init fills the name, stars, description, rewards and target from a
 * Task and shows the object, and UnInit hides it. The button raises Offer_Receive with the stored
 * task, which OfferTask handles. The star count picks one of five tint colors, and only five stars
 * enables the alpha tween on the star frame.
 */
using SoyEngine;
using SoyEngine.Proto59;
using UnityEngine;



public class OfferTaskItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_taskName;
    [SerializeField]
    private GameObject[] m_star;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UILabel m_desTitle;
    [SerializeField]
    private UILabel m_desContent;
    [SerializeField]
    private UILabel m_targetTitle;
    [SerializeField]
    private UILabel m_targetContent;
    [SerializeField]
    private UILabel m_rewardTitle;
    [SerializeField]
    private TaskRewardItem[] m_reward;
    [SerializeField]
    private UIGrid m_rewardGrid;
    [SerializeField]
    private UILabel m_buttonLabel;
    [SerializeField]
    private UISprite m_starBox;
    [SerializeField]
    private TweenAlpha m_alpha;
    /// <summary>
    /// The task from the last Init; ButtonOnClick sends it as is, so it is null if Init was given
    /// null.
    /// </summary>
    private Task m_data;

    /// <summary>
    /// Serialized, so values set in the inspector replace these initial colors.
    /// </summary>
    [SerializeField]
    private Color m_white = Color.white;
    [SerializeField]
    private Color m_green = Color.green;
    [SerializeField]
    private Color m_blue = Color.blue;
    [SerializeField]
    private Color m_purple = Color.cyan;
    [SerializeField]
    private Color m_yellow = Color.yellow;

    private void Start()
    {
        m_desTitle.text = Helpers.Language(920508);
        m_targetTitle.text = Helpers.Language(920510);
        m_rewardTitle.text = Helpers.Language(920511);
        m_buttonLabel.text = Helpers.Language(920512);
    }

    /// <summary>
    /// With a null task nothing is updated, yet the object is still activated and keeps its
    /// previous contents. Stars are shown by index: with 3 stars, objects 0 to 2 show and the rest
    /// hide. Rewards are matched to views the same way, and extra views are reset.
    /// </summary>
    public void Init(Task data)
    {
        m_data = data;
        if (m_data != null)
        {
            // StripSymbols removes label markup symbols embedded in the task name.
            m_taskName.text = NGUIText.StripSymbols(m_data.taskName);
            for (int i = 0; i < m_star.Length; ++i)
            {
                m_star[i].SetActive(i < m_data.star);
            }
            m_grid.Reposition();
            m_desContent.text = m_data.taskDescription;

            for (int i = 0; i < m_reward.Length; ++i)
            {
                if (i < m_data.taskReward.Count)
                {
                    m_reward[i].Init(m_data.taskReward[i]);
                }
                else
                {
                    m_reward[i].Reset();
                }
            }
            m_rewardGrid.Reposition();
            // For kill, collection, pick and upgrade tasks, the result of taskTarget.Count() is
            // appended as *N; a count of 10 gives text ending in *10.
            m_targetContent.text = Helpers.Language(m_data.def.m_simpleDes);
            if (m_data.taskTarget != null)
            {
                switch (m_data.taskType)
                {
                    case CommonEnum.Task_Detail_Type.Kill:
                    case CommonEnum.Task_Detail_Type.Collection:
                    case CommonEnum.Task_Detail_Type.Pick:
                    case CommonEnum.Task_Detail_Type.Upgrade:
                        m_targetContent.text += string.Format("*{0}", m_data.taskTarget.Count());
                        break;
                    default:
                        break;
                }
            }
            // A star value outside 1 to 5 leaves colors, frame alpha and the tween as the previous
            // Init set them.
            switch (m_data.star)
            {
                case 1:
                    m_desContent.color = m_white;
                    m_taskName.color = m_white;
                    m_starBox.color = m_white;
                    m_starBox.alpha = 1;
                    m_alpha.enabled = false;
                    break;
                case 2:
                    m_desContent.color = m_green;
                    m_taskName.color = m_green;
                    m_starBox.color = m_green;
                    m_starBox.alpha = 1;
                    m_alpha.enabled = false;
                    break;
                case 3:
                    m_desContent.color = m_blue;
                    m_taskName.color = m_blue;
                    m_starBox.color = m_blue;
                    m_starBox.alpha = 1;
                    m_alpha.enabled = false;
                    break;
                case 4:
                    m_desContent.color = m_purple;
                    m_taskName.color = m_purple;
                    m_starBox.color = m_purple;
                    m_starBox.alpha = 1;
                    m_alpha.enabled = false;
                    break;
                case 5:
                    m_desContent.color = m_yellow;
                    m_taskName.color = m_yellow;
                    m_starBox.color = m_yellow;
                    m_starBox.alpha = 1;
                    m_alpha.enabled = true;
                    break;
                default:
                    break;
            }
        }
        gameObject.SetActive(true);
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    public void ButtonOnClick()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<Task>(TaskBroadcast.Offer_Receive, m_data);
    }
}
