/*
 * Uses reflection over the running assembly to find types in a given namespace. GetClasses returns
 * the simple names of those types. FindClassByID builds a table that maps each concrete type's ID
 * field to a builder. The builder comes from GetBuilder on that type's base type, and
 * MessageCreater.Init uses the table to pick a builder for each message.
 */
namespace ClassFinder
{
    using NetWorkMessage;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    
    internal class Finder
    {
        public Finder()
        {
        }
        
        public static List<string> GetClasses(string nameSpace)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                // Nested types report their enclosing namespace, so they are counted as well.
                if (type.Namespace == nameSpace)
                {
                    list.Add(type.Name);
                }
            }
            foreach (string str in list)
            {
                list2.Add(str);
            }
            return list2;
        }
        
        public static void FindClassByID(string spaceName, out Dictionary<int, MessageBase.Builder> table)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            table = new Dictionary<int, MessageBase.Builder>();
            foreach (Type type in assembly.GetTypes())
            {
                // The !IsAbstract check also skips interfaces and static classes.
                if ((type.Namespace == spaceName) && !type.IsAbstract)
                {
                    FieldInfo[] fields = type.GetFields();
                    MethodInfo method = type.BaseType.GetMethod("GetBuilder");
                    if (fields.Length > 0)
                    {
                        int index = 0;
                        while (index < fields.Length)
                        {
                            FieldInfo fieldInfo = fields[index];
                            // The ID field must be static or const and must hold an int:
                            // GetValue(null) is called without an instance, and the (int) unbox
                            // fails for any other type. If two types share an ID, the type
                            // enumerated later replaces the earlier entry.
                            if (fieldInfo.Name == "ID")
                            {
                                MessageBase.Builder builder = method.Invoke(null, null) as MessageBase.Builder;
                                table[(int) fieldInfo.GetValue(null)] = builder;
                                break;
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                }
            }
        }
    }
}
