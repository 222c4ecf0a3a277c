/*
 * Boot.Config holds the loaded GameConfigSetting for the rest of the game. GAME_SERVER_PORT and
 * GAME_WEB_PATH, when set, replace the setting's port and web path.
 */
using System;
using UnityEngine;

namespace Boot
{
    /// <summary>
    /// 渠道信息
    /// </summary>
    [Serializable]
    public class GameConfigData
    {
        public string ChanalName;
        public string ChanalId;
    }

    public static class Config
    {
        public static GameConfigSetting.EnvironmentType environmentType;
        public static GameConfigData GameConfig;
        public static string GameName;
        public static string WebPath;
        public static string ServerIp;
        public static int ServerPort;

        /// <summary>
        /// Must run before anything reads these fields. Each value is copied from the setting, then
        /// the two environment overrides apply.
        /// </summary>
        public static void Init(GameConfigSetting setting)
        {
            environmentType = setting.environmentType;
            GameConfig = setting.GameConfig;
            GameName = setting.GameName;
            WebPath = setting.WebPath;
            ServerIp = setting.ServerIp;
            ServerPort = setting.ServerPort;

            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            // An unset or empty variable keeps the setting's port.
            if (!string.IsNullOrEmpty(port))
            {
                // int.Parse throws on a value that is not a whole number, which stops Init before
                // WebPath and the log line.
                ServerPort = int.Parse(port);
            }

            string webPath = Environment.GetEnvironmentVariable("GAME_WEB_PATH");
            if (!string.IsNullOrEmpty(webPath))
            {
                WebPath = webPath;
            }

            // Logs the values in effect after the overrides.
            Debug.Log($"GameConfig: {ServerIp}:{ServerPort} {WebPath} {environmentType}");
        }
    }
}
