/*
 * Loads every data table at startup: each TNinoManager class is found in the assembly, its
 * instance cleared and loaded in parallel, and IsLoadingAll turns true once every table holds its
 * rows. A table that fails to load keeps IsLoadingAll false.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using HotUpdateScripts;
using UnityEngine;

public static class TableRegister
{
    public static bool IsLoadingAll = false;

    public static async UniTaskVoid PreLoadAll()
    {
        IsLoadingAll = false;
        List<INinoManager> managers = new List<INinoManager>();
        foreach (Type type in typeof(TableRegister).Assembly.GetAllSubclass(typeof(INinoManager)))
        {
            // The instance must be the one Singleton<T>.Instance hands to the game.
            var manager = (INinoManager)typeof(Singleton<>).MakeGenericType(type).GetProperty("Instance").GetValue(null);
            manager.OnDispose();
            manager.LoadAsync().Forget();
            managers.Add(manager);
        }

        await UniTask.WaitUntil(() => managers.TrueForAll(m => m.TableData != null));
        IsLoadingAll = true;
        Debug.Log($"配置表加载完成：{managers.Count}");
    }
}
