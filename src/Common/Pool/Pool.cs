/*
 * Generic object pool in which subclasses supply Create, Show and Hide, and idle objects wait on a
 * stack. Spawn reuses the most recently freed object or creates a new one, then shows it. Free
 * hides an object and returns it to the stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Common.Pool
{
    public abstract class Pool<T> : IPool where T : class
    {
        protected Stack<T> m_data;



        protected abstract T Create();

        protected abstract void Hide(T t);
        protected abstract void Show(T t);

        public Pool()
        {
            m_data = new Stack<T>();
        }

        public T Spawn()
        {
            T t = null;

            // Null entries popped from the stack are skipped. If Create returns null, the loop
            // calls it again until it gets an object.
            do
            {
                if (m_data.Count == 0)
                {
                    t = Create();
                }
                else
                {
                    t = m_data.Pop();
                }

            } while (t == null);
         
            Show(t);

            return t;
        }

        public void Free(T t)
        {
            // Null objects and objects already in the stack are ignored, so a double Free cannot
            // hand the same object out twice. Contains is a linear scan of the stack.
            if (t == null || m_data.Contains(t) == true)
            {
                return ;
            }
            
            m_data.Push(t);
            Hide(t);
        }
        /// <summary>
        /// Does nothing by default. UnitPool overrides it to destroy its idle objects.
        /// </summary>
        public virtual void Clear()
        {
        }

    }
}
