/*
 * Shows a skill movie on demand. ShowMovie is reached through the SkillMovie_Show event that Add
 * registers; it opens the panel with the Play button showing and the movie hidden, and stores the
 * movie name. Pressing Play builds the path, then shows and starts the movie texture. Close and
 * the movie's finish event both bring back the Play button and hide the texture, and Close also
 * hides the whole panel. SetPanel picks the movie texture once, guarded by bInit.
 */
using UnityEngine;
using MMT;
using SingleInstance;

public class SkillMoviePanel : MonoBehaviour
{
    #region  现在的主要玩法
    [SerializeField]
    protected GameObject Close;
    [SerializeField]
    protected GameObject Play;
    [SerializeField]
    protected MobileMovieTexture m_movieTexturePC;
    [SerializeField]
    protected MobileMovieTexture m_movieTextureNOPC;
    /// <summary>
    /// Assigned in SetPanel and null until the first ShowMovie call, so every handler below depends
    /// on that call having happened.
    /// </summary>
    private MobileMovieTexture m_movieTexture;

    private string CurmovieName = string.Empty;
    private readonly string path = "SkillMovie/";

    private bool bInit = false;

    void Awake()
    {



    }

    void Start()
    {
        // Subscribes through m_movieTexture, so SetPanel must already have assigned it; ShowMovie
        // does this before it activates this object.
        m_movieTexture.onFinished += OnFinished;
        UIEventListener.Get(Play).onClick += PlayCallBack;
        UIEventListener.Get(Close).onClick += CloseCallBack;


    }
   
    
    void OnDestroy()
    {
        m_movieTexture.onFinished -= OnFinished;
        UIEventListener.Get(Play).onClick -= PlayCallBack;
        UIEventListener.Get(Close).onClick -= CloseCallBack;
        // Undoes the registration made in Add.
        SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.SkillMovie_Show, ShowMovie);

    }


    private void ShowMovie(string _movieName)
    {
        if (!bInit)
        {
            SetPanel();
        }
        gameObject.SetActive(true);
        CurmovieName = _movieName;
        Play.SetActive(true);
        // Disabling and hiding the texture here makes the panel open with only the Play button,
        // even if an earlier movie was left showing.
        m_movieTexture.enabled = false;
        m_movieTexture.gameObject.SetActive(false);
    }
    private void PlayCallBack(GameObject sender)
    {
        // For example, a name of "fire" gives the path "SkillMovie/fire"; the path is set before
        // Play is called.
        m_movieTexture.Path = path + CurmovieName;
        Play.SetActive(false);
        m_movieTexture.gameObject.SetActive(true);
        m_movieTexture.enabled = true;
        m_movieTexture.Play();
    }
    private void CloseCallBack(GameObject sender)
    {
        Play.SetActive(true);
        m_movieTexture.gameObject.SetActive(false);
        m_movieTexture.enabled = false;
        gameObject.SetActive(false);

    }
    private void OnFinished(MobileMovieTexture sender)
    {
        Play.SetActive(true);
        m_movieTexture.gameObject.SetActive(false);
        m_movieTexture.enabled = false;
    }
    #endregion

    /// <summary>
    /// 设置界面
    /// </summary>
    private void SetPanel()
    {
        try
        {
            m_movieTexture = m_movieTextureNOPC;
            bInit = true;
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }


    public void Add()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.SkillMovie_Show, ShowMovie);
    }
}
