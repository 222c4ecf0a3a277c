using UnityEngine;

public enum CurrencyId
{
    //金币
    Gold = 1, 
}

//物品类型
public enum ItemType
{
    //金币
    Gold = 1,
    //心率
    HeartRate = 2,

    Title = 3,
    
    Gift = 4,
    
    /// <summary>
    /// 套装碎片
    /// </summary>
    SuitPiece = 5,
    
    /// <summary>
    /// 体力
    /// </summary>
    Physical = 6,
    
    debris39 = 39,
    debris40 =40,
    debris41 = 41
}

/// <summary>
/// TItemMechanism
/// </summary>
public enum ItemMfr
{
    /// <summary>
    /// 转盘道具
    /// </summary>
    Turntable = 998,

    Secretary = 999, //秘书
    MakeMoney = 1000,  //赚钱
    SendGift= 1001,  //送礼物
    debris = 1002,   //碎片等级从低->中->高->顶流
}

public enum EffectType
{
    /// <summary>
    /// 特效
    /// </summary>
    effect,

    /// <summary>
    /// 道具
    /// </summary>
    item,

    /// <summary>
    /// 装备
    /// </summary>
    goods,
}
