using System;
using System.Collections.Generic;

/// <summary>
/// One registered instance per type.
/// </summary>
public class Dependencies
{
    private static Dictionary<Type, object> s_Instances = new Dictionary<Type, object>();

    public static void Set<T>(T instance)
    {
        s_Instances[typeof(T)] = instance;
    }

    public static T Get<T>()
    {
        object instance;
        return s_Instances.TryGetValue(typeof(T), out instance) ? (T)instance : default(T);
    }
}
