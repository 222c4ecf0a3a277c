/*
 * The project's start settings, loaded from the setting asset of the same name: the server's
 * address and port, the web API's root, the game name, the channel and the environment.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/GameConfig")]
public class GameConfigSetting : ScriptableObject
{
    public enum EnvironmentType
    {
        Develop = 0,
        Test = 1,
        Publish = 2,
    }

    public EnvironmentType environmentType = EnvironmentType.Develop;
    public string ServerIp;
    public int ServerPort;
    public string WebPath;
    public string GameName;
    public Boot.GameConfigData GameConfig;
}
