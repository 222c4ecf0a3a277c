/*
 * Finds every subclass of AModelBase in the assembly that contains ModelRegister and creates one
 * instance of each through its parameterless constructor, keyed by its concrete type. OnInit and
 * OnClear then fan out to every model. OnRegister must run before GetModel, and only once, because
 * adding a duplicate type key throws.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using UnityEngine;

public abstract class AModelBase
{
    public abstract void OnInit();

    public abstract void OnClear();
}


public class ModelRegister
{
    private static readonly Dictionary<Type, AModelBase> models = new Dictionary<Type, AModelBase>();

    public static void OnRegister()
    {
        var baseType = typeof(AModelBase);
        var types = AssemblyExtention.GetAllSubclass(typeof(ModelRegister).Assembly, baseType);
        foreach (var type in types)
        {
            Register(type);
        }
    }

    private static void Register(Type type)
    {
        AModelBase model = Activator.CreateInstance(type) as AModelBase;
        models.Add(type, model);
    }

    public static void OnInit()
    {
        foreach (var kvModel in models)
        {
            kvModel.Value.OnInit();
        }
    }

    public static void OnClear()
    {
        foreach (var kvModel in models)
        {
            kvModel.Value.OnClear();
        }
    }

    public static T GetModel<T>() where T : AModelBase
    {
        var type = typeof(T);
        if (models.TryGetValue(type, out var model))
        {
            return model as T;
        }

        // Returns null when the exact type was not registered; asking for a base type does not
        // match registered subclasses.
        return default(T);
    }
}
