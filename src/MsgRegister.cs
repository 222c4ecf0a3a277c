/*
 * Creates one instance of each ATcpHandler subclass at startup and keeps it in a type-keyed table
 * for lookup.
 */
using System;
using System.Collections.Generic;
using GameNetwork;

public class MsgRegister
{
    //所有的处理类
    static readonly Dictionary<Type, ATcpHandler> handles = new();

    public static void OnRegister()
    {
        Type baseType = typeof(ATcpHandler);

        foreach (Type type in typeof(MsgRegister).Assembly.GetAllSubclass(baseType))
            Register(type);
    }


    static void Register(Type type)
    {
        var handle = Activator.CreateInstance(type) as ATcpHandler;
        handle.OnRegister();

        // Dictionary.Add throws on a type that is already present, so OnRegister here must run
        // only once.
        handles.Add(type, handle);
    }


    public static T GetHandle<T>() where T : ATcpHandler
    {
        Type type = typeof(T);
        if (handles.TryGetValue(type, out ATcpHandler ret))
            return ret as T;
        // Returns null for an unregistered type, or when called before OnRegister.
        return null;
    }

}
