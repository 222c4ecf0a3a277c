using UnityEngine;

//跳转系统
public static class SystOpenConst
{
    //减压
    public const int HeartAdd = 1;

    //情感
    public const int Love = 2;

    //台词
    public const int Chat = 3;

    //换装
    public const int ChangeSuit = 4;

    //送礼
    public const int Gift = 5;

    //赚钱
    public const int MakeMoney = 6;

    //切换女友飞机
    public const int SwitchGf = 7;

    //分享
    public const int Share = 8;        

    //社群
    public const int Community = 9;

    //增加礼物
    public const int AddGift = 10;

    //剧情介绍
    public const int Introduction = 11;

    //意见反馈
    public const int FeedBack = 12;

    //体审
    public const int TiShen = 13;

    //免费的代币
    public const int FreeCoin = 14;

    //刷牌
    public const int AutoHeart = 15;

    //心愿礼物
    public const int LoveGodGift = 16;
}
