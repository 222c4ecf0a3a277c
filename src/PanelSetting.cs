using System;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;
using DebugSystem;

#if UNITY_EDITOR
using UnityEditor;
#endif

[CreateAssetMenu(menuName = "Settings/Panel")]
public class PanelSetting : ScriptableObject
{
    private static PanelSetting _instance;
    private Dictionary<string, PanelConfig> PanelInfoDic;
    [SerializeField]
    public List<PanelInfoData> PanelDisplay;


    public static PanelSetting Instance
    {
        get
        {
            if (_instance == null) _instance = SettingRegister.GetObject(PathConst.GetSettingPath(nameof(PanelSetting))) as PanelSetting;
            _instance.InitInfoDic();
            return _instance;
        }
    }

    private void InitInfoDic()
    {
        if (PanelInfoDic != null) return;
        if (PanelInfoDic == null) PanelInfoDic = new Dictionary<string, PanelConfig>();
        for (int i = 0, count = PanelDisplay.Count; i < count; i++)
        {
            var info = PanelDisplay[i];
            if (!PanelInfoDic.ContainsKey(info.PanelScriptName))
            {
                PanelInfoDic.Add(info.PanelScriptName, info.PanelConfig);
            }
        }
    }
    
    public PanelConfig GetPanelConfig(Type type)
    {
        string keyName = type.FullName;
        if (string.IsNullOrEmpty(keyName) || PanelInfoDic == null) return null;
        if (!PanelInfoDic.TryGetValue(keyName,out var config))
        {
            Debug.LogError("界面" + keyName + "没有加入PanelSetting中");
        }
        return config;
    }
    
    [Serializable]
    public class PanelInfoData
    {
        public GameObject PanelPrefab;
        public string PanelScriptName;
        public PanelConfig PanelConfig;
    }

    [Serializable]
    public class PanelConfig
    {
        public UILayer uiLayer = UILayer.Overlay;
        public bool isFullView = false;
        public string assetPath;
        public bool autoDestroy = true;
    }
}
