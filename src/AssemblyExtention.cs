/*
 * Lists the concrete classes of an assembly that derive from, or implement, a given type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public static class AssemblyExtention
{
    /// <summary>
    /// 获取程序集中所有可实例化的子类
    /// </summary>
    public static List<Type> GetAllSubclass(this Assembly assembly, Type baseType)
    {
        List<Type> types = new List<Type>();
        foreach (Type type in assembly.GetTypes())
        {
            if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                && type != baseType && baseType.IsAssignableFrom(type))
            {
                types.Add(type);
            }
        }

        return types;
    }
}
