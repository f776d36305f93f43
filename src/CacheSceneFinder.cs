/*
 * Registers this GameObject with CacheScene under its Inspector-set type when it starts.
 */
using UnityEngine;

public class CacheSceneFinder : MonoBehaviour {
    public enum SceneType
    {
        None = 0,
        Login,
        Role,
    }
    [SerializeField]
    SceneType m_type = SceneType.None;

    void Start()
    {
        CacheScene.Add(m_type, gameObject);
    }
}
