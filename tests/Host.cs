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
    /// <summary>
    /// Loads a scene on empty saved data, or on the first launch's data with what save adds.
    /// </summary>
    public static void Start(string scene, Action save = null)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Screen.width = 1280;
        Screen.height = 720;
        if (save != null)
        {
            GlobalDataManager.InitData();
            save();
        }
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    public static string Menu(Action save = null)
    {
        Start("_menu", save);
        return Run("wait 0.05");
    }

    /// <summary>
    /// Starts a level as the menu leaves it: the mode and level chosen and the pistol equipped.
    /// </summary>
    public static GameLogicManager Level(GameMode mode, int level, Action save = null)
    {
        Start("_level_1", () =>
        {
            GlobalDataManager.SaveGameData(DataType.GameMode, (int)mode);
            GlobalDataManager.SaveLevelData(mode, level, false);
            GlobalDataManager.SaveGameData(DataType.EquipeMainWeapon, 0);
            save?.Invoke();
        });
        Run("wait 0.05");
        return Find<GameLogicManager>("GameLogicManager");
    }

    public static List<ZombieAI> Zombies()
    {
        return Engine.SceneObjects.Select(go => go.GetComponent<ZombieAI>()).Where(ai => ai && ai.hitpoint > 0).ToList();
    }

    public static void Shoot(ZombieAI zombie, int damage = 0)
    {
        zombie.transform.GetChild(0).gameObject.SendMessage(damage == 0 ? "ApplyHeadShoot" : "ApplyDamage", damage);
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

    public static string Text(string name, int child = -1)
    {
        Transform widget = GameObject.Find(name).transform;
        return (child < 0 ? widget : widget.GetChild(child)).GetComponent<UILabel>().text;
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
