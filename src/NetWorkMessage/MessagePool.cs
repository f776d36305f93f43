/*
 * Pools message objects of any class with a parameterless constructor, building each new one with
 * new T(); hiding and showing do nothing.
 */
using UnityEngine;
using SingleInstance;
using Common.Pool;



namespace NetWorkMessage
{
    public class MessagePool<T> : Pool<T> where T : class, new()
    {

        protected override T Create()
        {
            return new T();
        }
        protected override void Hide(T t)
        {

        }
        protected override void Show(T t)
        {

        }
    }
}
