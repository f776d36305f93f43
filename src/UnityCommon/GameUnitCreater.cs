using System;
using UnityEngine;

namespace UnityCommon
{
    /// <summary>
    /// Builds a game unit: a new GameObject, named after the class, carrying one component T.
    /// </summary>
    public class GameUnitCreater
    {
        public static T CreateGameUnit<T>() where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The component class is found by its full name in the game's assembly; a name that is no
        /// component class gives null and builds nothing.
        /// </summary>
        public static Component CreateGameUnit(string typeName)
        {
            Type type = typeof(GameUnitCreater).Assembly.GetType(typeName);
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            GameObject go = new GameObject(type.Name);
            return go.AddComponent(type);
        }
    }
}
