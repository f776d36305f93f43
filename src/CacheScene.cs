/*
 * Caches one root GameObject per scene type, so a scene can come back by being reactivated rather
 * than reloaded. Load switches the current type, Add registers roots and Clear drops them. The
 * first Add after a camera-restoring Clear also swaps the UI camera clear flags, which Clear can
 * put back.
 */
using UnityEngine;
using System.Collections;

public class CacheScene 
{
    static Hashtable _hashtable = new Hashtable();

    static CacheSceneFinder.SceneType _type = CacheSceneFinder.SceneType.None;
    /// <summary>
    /// Nothing here means no flags are saved yet, so only the first Add saves them.
    /// </summary>
    static CameraClearFlags _flags = CameraClearFlags.Nothing;

    public static AsyncOperation Load(CacheSceneFinder.SceneType type)
    {
        if (_hashtable.ContainsKey(_type) && _type != type)
        {
            (_hashtable[_type] as GameObject).SetActive(false);
        }
        _type = type;
        if (_hashtable.ContainsKey(_type))
        {
            (_hashtable[_type] as GameObject).SetActive(true);
            // A null return tells the caller there is no load to wait for.
            return null;
       }
       return Application.LoadLevelAsync("xuanren01");
    }

    public static void Add(CacheSceneFinder.SceneType type, GameObject scene)
    {
        if(scene != null)
        {
            if (_hashtable.ContainsKey(type))
            {
                _hashtable[type] = scene;
            }
            else
            {
                _hashtable.Add(type, scene);
            }
            scene.SetActive(_type == type);
            if(_flags == CameraClearFlags.Nothing)
            {
                _flags = UICamera.mainCamera.clearFlags;
                UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
            }
        }
    }
    public static void Clear(bool bCamera = true)
    {
        _hashtable.Clear();
        if(bCamera)
        {
            UICamera.mainCamera.clearFlags = _flags;
            _flags = CameraClearFlags.Nothing;
        }
    }
}
