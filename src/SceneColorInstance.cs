/*
 * Exposes a scene color through a static reference set in Awake. The reference stays null until an
 * instance has run Awake, and each later Awake replaces it.
 */
using UnityEngine;
using SingleInstance;

public class SceneColorInstance : MonoBehaviour
{
    private static SceneColorInstance s_instance;
    public Color m_color = new Color();
	
	protected virtual void Awake()
    {
        s_instance = GetComponent<SceneColorInstance>();

        if (s_instance == null)
        {
            s_instance = gameObject.AddComponent<SceneColorInstance>();
        }

        // The alpha is forced to 1, whatever value the Inspector set.
        m_color.a = 1;
    }
	
    public static SceneColorInstance GetInstance()
    {
        return s_instance;
    }
	
	public static SceneColorInstance instance
	{
		get
		{
			return GetInstance();
		}
	}	
}
