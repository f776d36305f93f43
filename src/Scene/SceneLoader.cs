/*
 * A persistent singleton starts one full and one additive asynchronous scene load, each paired
 * with a callback. Update polls each operation and runs its callback once, when the operation is
 * done and its progress is above 0.95, then clears both of that pair's fields. FixedUpdate
 * destroys the loader's GameObject as soon as neither callback is pending, so the object lives
 * only while a load is waiting to report.
 */
using System;
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class SceneLoader : SingleInstance.MonoSingleInstanceDontDestroy<SceneLoader>
    {
        AsyncOperation m_loadingLevel;
        Action m_completeAction;

        AsyncOperation m_addLevel;
        Action m_completeAddAction;

        /// <summary>
        /// 异步加载场景
        /// </summary>
        public void LoadScene(string str, Action action)
        {
            // A new call before the previous load completes replaces both the operation and its
            // callback, so the earlier callback never runs.
            m_loadingLevel = Application.LoadLevelAsync(str);
            m_completeAction = action;
        }

        /// <summary>
        /// 异步追加场景
        /// </summary>
        public void AddScene(string str, Action action)
        {
            m_addLevel = Application.LoadLevelAdditiveAsync(str);
            m_completeAddAction = action;
        }

        void Update()
        {
            // All four checks must hold in the same frame; with a null callback, the operation is
            // never cleared here.
            if (m_loadingLevel != null
                && m_loadingLevel.isDone
                && m_loadingLevel.progress > 0.95f
                && m_completeAction != null)
            {
                m_completeAction();
                m_loadingLevel = null;
                m_completeAction = null;
            }

            if (m_addLevel != null
                && m_addLevel.isDone
                && m_addLevel.progress > 0.95f
                && m_completeAddAction != null)
            {
                m_completeAddAction();
                m_addLevel = null;
                m_completeAddAction = null;
            }
        }
        void FixedUpdate()
        {
            if(m_completeAction == null
                && m_completeAddAction == null)
            {
                // This also fires before any load has been requested, since both callbacks start
                // out null.
                Destroy(this.gameObject);
            }
        }
    }
}
