// Stands in for NGUI 3's EventDelegate: a serializable reference to a method (target MonoBehaviour
// and method name, as a prefab binds it) or to a code delegate, executed on demand.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField]
    private MonoBehaviour m_target;
    [SerializeField]
    private string m_methodName;
    [SerializeField]
    private object[] m_arguments;
    [NonSerialized]
    private Callback m_callback;

    public EventDelegate(Callback call)
    {
        m_callback = call;
        MonoBehaviour target = call != null ? call.Target as MonoBehaviour : null;
        if (target != null)
        {
            m_target = target;
            m_methodName = call.Method.Name;
        }
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        m_target = target;
        m_methodName = methodName;
    }

    /// <summary>
    /// A bound method with the objects or ints to pass it, as NGUI's inspector sets a delegate's parameters.
    /// </summary>
    public EventDelegate(MonoBehaviour target, string methodName, object[] arguments)
    {
        m_target = target;
        m_methodName = methodName;
        m_arguments = arguments;
    }

    /// <summary>
    /// Calls the method. A delegate made in code is called as it is; a bound target (or a clone
    /// that points at another target) is called by name, private methods included. Parameters of
    /// a bound method get the bound objects (a GameObject or one of its components, by the
    /// parameter's type) or ints, else their default values. False if there is nothing to call.
    /// </summary>
    public bool Execute()
    {
        if ((object)m_target != null)
        {
            if (m_target == null)
            {
                return false;
            }
            if (m_callback != null && ReferenceEquals(m_callback.Target, m_target))
            {
                m_callback();
                return true;
            }
            MethodInfo method = FindMethod(m_target.GetType(), m_methodName);
            if (method == null)
            {
                Debug.LogError("EventDelegate: " + m_target.GetType().Name + "." + m_methodName + " not found");
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                args[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
                object argument = m_arguments != null && i < m_arguments.Length ? m_arguments[i] : null;
                GameObject bound = argument as GameObject;
                if (bound != null)
                {
                    args[i] = typeof(Component).IsAssignableFrom(type) ? (object)bound.GetComponent(type) : bound;
                }
                else if (argument is int)
                {
                    args[i] = argument;
                }
            }
            method.Invoke(m_target, args);
            return true;
        }
        if (m_callback != null)
        {
            m_callback();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Executes every entry of the list in order.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
            }
        }
    }

    private static MethodInfo FindMethod(Type type, string name)
    {
        MethodInfo found = null;
        for (Type t = type; t != null && found == null; t = t.BaseType)
        {
            foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (method.Name == name && (found == null || method.GetParameters().Length < found.GetParameters().Length))
                {
                    found = method;
                }
            }
        }
        return found;
    }
}
