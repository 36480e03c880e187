using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: scenes built by its builders, commands through its device.
/// </summary>
public static class Host
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Screen.width = 1280;
        Screen.height = 720;
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    /// <summary>
    /// Starts a level as the menu leaves it: the mode and level chosen and the pistol equipped.
    /// </summary>
    public static GameLogicManager Level(GameMode mode, int level)
    {
        Start("_menu");
        GlobalDataManager.InitData();
        GlobalDataManager.SaveGameData(DataType.GameMode, (int)mode);
        GlobalDataManager.SaveLevelData(mode, level, false);
        GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, 0);
        Engine.LoadScene("_level_1");
        Run("wait 0.05");
        return Find<GameLogicManager>("GameLogicManager");
    }

    public static List<ZombieAI> Zombies()
    {
        return Engine.SceneObjects.Select(go => go.GetComponent<ZombieAI>()).Where(ai => ai).ToList();
    }

    public static void Shoot(ZombieAI zombie, string method = "ApplyHeadShoot", int damage = 0)
    {
        zombie.transform.GetChild(0).gameObject.SendMessage(method, damage);
    }

    public static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
            {
                Commands.Execute(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
