/*
 * A singleton for map-wide data whose init, game-over and release do nothing; the map name is
 * always "r_city".
 */
using DG.Tweening;
using UnityEngine;

// 底图字段数据全局唯一实例类
public class CityGlobal : Singleton<CityGlobal>
{
    public void OnInit(int mapId) { }

    public string GetMapName()
    {
        return "r_city";
    }
    public void OnGameOver()
    {

    }

    public void Release()
    {

    }
}
