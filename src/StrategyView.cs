/*
 * Fills a fixed guide page. For each strategy table row it finds the child "name" plus the row's
 * Id under BG and that child's "content" child, then writes the row's Title and Content into them.
 */
using HotUpdateScripts;
using TMPro;
using UnityEngine;

public class StrategyView : UIWindow
{
    public GameObject BG;

    //关闭按钮
    public GameObject CloseBtn;
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, onCloseBtn, "bgm_tongyongdianji");
       //UI刷新
       var strategyDatas = Singleton<TStrategyDataManager>.Instance.GetAllItem();
       for (int i = 0; i < strategyDatas.Length; i++)
       {
           // Transform.Find returns null when no such child exists, and GetComponent on it then
           // throws, so every table Id needs a matching child under BG.
           TextMeshProUGUI title = BG.transform.Find("name"+strategyDatas[i].Id).GetComponent<TextMeshProUGUI>();
           TextMeshProUGUI content = BG.transform.Find("name"+strategyDatas[i].Id+"/content").GetComponent<TextMeshProUGUI>();
           title.text = strategyDatas[i].Title;
           content.text = strategyDatas[i].Content;
       }
        
    }
    //关闭界面
    public void onCloseBtn()
    {
        ClosePanel();
    }
    
}
