using System;
using UnityEngine;
using UnityCommon.ResLoader;

namespace UnityCommon
{
    /// <summary>
    /// One load request. The constructor hands the request to ResourceSystem, which loads
    /// m_resourceName in a later frame and then calls exactly one of the success or error methods,
    /// never before the constructor has returned. m_isUsing stays true until NoUsed. An error
    /// gives m_action false while the request is in use; success is left to the subclass.
    /// </summary>
    public abstract class CreaterBase
    {
        public string m_resourceName;

        protected GameObject m_root;

        protected Action<bool> m_action;

        protected bool m_isUsing;

        protected GameObject m_mesh;

        private ResourceCreater m_resourceCreater = null;

        protected CreaterBase(string resourceName, GameObject root, Action<bool> action)
        {
            m_resourceName = resourceName;
            m_root = root;
            m_action = action;
            m_isUsing = true;

            ResourceSystem.Request(this);
        }

        /// <summary>
        /// The request is no longer wanted; results that come later are dropped by the subclasses.
        /// </summary>
        public void NoUsed()
        {
            m_isUsing = false;
        }

        /// <summary>
        /// Gives back the hold on the shared loader that the subclass took with AddCount.
        /// </summary>
        public void RemoveLoaderCount()
        {
            if (m_resourceCreater != null)
            {
                m_resourceCreater.GetLoader().RemoveCount();
            }
        }

        protected virtual void ResourceLoadSuccess(ResourceCreater creater, object o)
        {
        }

        protected virtual void ResourceLoadError(ResourceCreater creater, object o)
        {
            LoadError();
        }

        protected virtual void WWWLoadSuccess(WWWCreater creater, object o)
        {
        }

        protected virtual void WWWLoadError(WWWCreater creater, object o)
        {
            LoadError();
        }

        private void LoadError()
        {
            UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.ResourseLog, "load error " + m_resourceName, true);
            if (m_isUsing && m_action != null)
            {
                m_action(false);
            }
        }

        /// <summary>
        /// Called by ResourceSystem once per request: creater is null when nothing could be loaded.
        /// </summary>
        internal void OnResourceLoad(ResourceCreater creater)
        {
            if (creater != null)
            {
                m_resourceCreater = creater;
                ResourceLoadSuccess(creater, null);
            }
            else
            {
                ResourceLoadError(null, null);
            }
        }
    }
}
