// The start: plays the engine's part for the scripts. It opens build index 0, fills each scene it
// opens with placeholder objects, turns each command-line word into a user's action and prints
// what the screen shows after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] words)
    {
        Open();
        Print();
        foreach (var word in words)
        {
            Console.WriteLine("> " + word);
            if (!Do(word))
                Console.WriteLine("unknown word: " + word);
            else if (!Application.isPlaying)
            {
                Console.WriteLine("quit");
                return;
            }
            else
                Print();
        }
    }

    public static void Open()
    {
        SceneManager.sceneLoaded = Fill;
        SceneManager.LoadScene(0);
        Player.Frame();
    }

    /// <summary>
    /// Build order: 0 the menu, 2 the comparison screen, 3 the ordering screen, 4 the counting
    /// screen; any other index holds the menu's buttons. Every scene holds a dataMove.
    /// </summary>
    static void Fill(Scene scene)
    {
        new GameObject("dataMove").AddComponent<dataMove>();
        MonoBehaviour screen;
        if (scene.buildIndex == 2)
            screen = new GameObject("screen").AddComponent<GridGenerate1>();
        else if (scene.buildIndex == 3)
            screen = new GameObject("screen").AddComponent<GridGenerate2>();
        else if (scene.buildIndex == 4)
            screen = new GameObject("screen").AddComponent<GridGenerate>();
        else
        {
            new GameObject("exit").AddComponent<exit>();
            for (int n = 1; n <= 3; n++)
                new GameObject("eggRange" + n).AddComponent<eggRange>().numRange = n;
            return;
        }
        // Prefabs sit under an inactive holder, so only their copies take part in the scene.
        var prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        Func<string, GameObject> prefab = name => {
            var obj = new GameObject(name);
            obj.transform.SetParent(prefabs.transform);
            return obj;
        };
        var cell = prefab("GridCell");
        cell.AddComponent<BoxCollider2D>();
        var characters = new GameObject[8];
        var splashes = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            characters[i] = prefab("char" + i);
            characters[i].AddComponent<Animator>().enabled = false;
            characters[i].AddComponent<AudioSource>();
            var label = new GameObject("label");
            label.AddComponent<TextMeshPro>();
            label.transform.SetParent(characters[i].transform);
            splashes[i] = prefab("splash");
        }
        // Wired as the inspector would, by field name.
        var parts = new Dictionary<string, object> {
            { "grid", new GameObject("grid").transform }, { "grid2", new GameObject("grid2").transform },
            { "GridCell", cell }, { "childs", characters }, { "splash", splashes },
            { "right", prefab("right") }, { "wrong", prefab("wrong") }, { "QuestionText", new GameObject("question").AddComponent<Text>() },
            { "helpObject", new GameObject("help").AddComponent<Image>().gameObject }, { "helpsprite", new[] { new Sprite { name = "help0" }, new Sprite { name = "help1" } } },
        };
        foreach (var field in screen.GetType().GetFields())
            if (parts.ContainsKey(field.Name))
                field.SetValue(screen, parts[field.Name]);
    }

    /// <summary>
    /// tap=K clicks the K-th shown tile, wait=S lets S seconds pass, any other word presses the
    /// button wired to the public method of that name (onclick=N: the egg-range button N).
    /// </summary>
    public static bool Do(string word)
    {
        var parts = word.Split('=');
        string name = parts[0], arg = parts.Length > 1 ? parts[1] : null;
        int k;
        float seconds;
        if (name == "tap" && int.TryParse(arg, out k) && k >= 0 && k < Tiles().Count)
            Player.Click(Tiles()[k]);
        else if (name == "wait" && float.TryParse(arg, out seconds))
            Player.Wait(seconds);
        else if (!Press(name, arg))
            return false;
        Player.Frame();
        return true;
    }

    static bool Press(string name, string arg)
    {
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null)
                continue;
            var parameters = method.GetParameters();
            var egg = script as eggRange;
            if (parameters.Length == 0 && arg != null && (egg == null || egg.numRange.ToString() != arg))
                continue;
            method.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(arg ?? "false", parameters[0].ParameterType) });
            return true;
        }
        return false;
    }

    /// <summary>The open screen's shown tiles, in its ShowCellList order.</summary>
    public static List<GameObject> Tiles()
    {
        return (List<GameObject>)Field("ShowCellList") ?? new List<GameObject>();
    }

    /// <summary>The value of a public field of the open scene's scripts, or null.</summary>
    static object Field(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
            .Select(script => script.GetType().GetField(name)?.GetValue(script)).FirstOrDefault(value => value != null);
    }

    /// <summary>The character a tile shows: its active child with an Animator.</summary>
    public static GameObject Picture(GameObject tile)
    {
        return Enumerable.Range(0, tile.transform.childCount).Select(i => tile.transform.GetChild(i).gameObject)
            .First(child => child.activeSelf && child.GetComponent<Animator>() != null);
    }

    /// <summary>What a tile shows: its number, or the character's name where it has none.</summary>
    public static string Shows(GameObject tile)
    {
        var picture = Picture(tile);
        return picture.transform.GetChild(0).GetComponent<TextMeshPro>().text ?? picture.name;
    }

    static void Print()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ": IncDec " + dataMove.IncDec
            + ", GreLess " + dataMove.GreLess + ", eggNum " + dataMove.eggNum + ", LevelType " + dataMove.LevelType);
        var question = (Text)Field("QuestionText");
        if (question != null)
            Console.WriteLine("question: " + question.text);
        var help = (GameObject)Field("helpObject");
        if (help != null)
            Console.WriteLine("help: " + help.GetComponent<Image>().sprite.name);
        var tiles = Tiles();
        for (int i = 0; i < tiles.Count; i++)
        {
            var picture = Picture(tiles[i]);
            var marks = Enumerable.Range(0, tiles[i].transform.childCount).Select(c => tiles[i].transform.GetChild(c).gameObject)
                .Where(child => child != picture && child.activeSelf).Select(child => child.name);
            Console.WriteLine("  " + i + " " + tiles[i].name + ": " + Shows(tiles[i]) + ", " + tiles[i].tag
                + string.Concat(marks.Select(mark => ", " + mark)) + (picture.GetComponent<Animator>().enabled ? ", animates" : ""));
        }
    }
}
