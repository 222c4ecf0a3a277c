/*
 * The start class that the engine runs first. Awake keeps it through scene loads, reads the game
 * settings into Boot.Config, adds the managers the boot scene held (SDKMgr, SoundMgr,
 * PrefabManager) and enters StartStage. Update drives the stage machine and the network, and
 * clears unused memory every GameConst.ClearMemoryTime seconds; MapManager also clears it before
 * each scene change.
 */
using System;
using UnityEngine;
using YooAsset;

namespace Main
{
    public class GameMain : MonoBehaviour
    {
        public static GameMain Instance { get; private set; }

        private float _clearMemoryTimer = 0;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            YooAssets.Initialize();
            var handle = YooAssets.LoadAssetSync<GameConfigSetting>(PathConst.GetSettingPath(nameof(GameConfigSetting)));
            Boot.Config.Init(handle.GetAssetObject<GameConfigSetting>());
            handle.Release();

            // SDKMgr keeps its own object, which native callbacks address by name.
            new GameObject("SDKMgr").AddComponent<SDKMgr>();
            gameObject.AddComponent<SoundMgr>();
            gameObject.AddComponent<PrefabManager>();

            GameStageMachine.ChangeState<StartStage>();
        }

        private void Update()
        {
            GameStageMachine.SysUpdate();
            NetMgr.Instance.Update();

            _clearMemoryTimer += Time.deltaTime;
            if (_clearMemoryTimer >= GameConst.ClearMemoryTime)
            {
                ClearMemory();
            }
        }

        /// <summary>
        /// 释放未使用的资源
        /// </summary>
        public void ClearMemory()
        {
            _clearMemoryTimer = 0;
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
}
