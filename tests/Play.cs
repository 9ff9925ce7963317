/*
 * Gives each test a fresh game process inside one test run. On the first NewGame, Play saves every
 * static field of the game, engine and Game assemblies, and on each NewGame it puts them back. It
 * points PlayerPrefs at a file through an environment variable and captures console output in Log
 * before starting the game. ToGame and WithCat then drive the game with the string commands of
 * Game.Run to common starting states, and the other helpers read components and sounds for
 * assertions.
 */
global using System.Linq;
global using UnityEngine;
global using Xunit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new game: the statics go back to their first values, as in a new process.
static class Play
{
    /// <summary>
    /// Pairs each non-constant static field with its saved value, and collections are stored as
    /// copies.
    /// </summary>
    static List<(FieldInfo field, object value)> initial;
    public static StringWriter Log;
    public static string Prefs;

    // A new process on the given PlayerPrefs file (a new one when none is given).
    public static void NewGame(string prefs = null)
    {
        // The snapshot is taken only once, because a later snapshot would capture a game already
        // played.
        initial ??= Snapshot();
        foreach (var (f, v) in initial) Restore(f, v);
        // A new random file gives a game with no saves, and passing Prefs back simulates a restart
        // on the saved data.
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
        // A new writer for each game keeps log assertions to this game's output only.
        Console.SetOut(Log = new StringWriter());
        Game.Start();
    }

    // Title, then Prologue, then about a second into Game.
    public static void ToGame(string prefs = null)
    {
        NewGame(prefs);
        Run("press TitleOn", "wait 2", "press PrologOn", "wait 2");
    }

    // A new game with cat 1 bought and placed, its first hair 10 s away, the popups closed.
    public static void WithCat()
    {
        ToGame();
        Run("press StartPopClose", "press ShopPopOpen", "press CatButtonOn", "click 1", "press BuyYes", "wait 1", "press ShopPopClose",
            "press InfoPopOpen", "click 1", "press CatUseBtn", "press CatInfoClose", "press InfoPopClose", "wait 0.1");
    }

    /// <summary>
    /// Runs the commands in order and joins the strings they return.
    /// </summary>
    public static string Run(params string[] commands) => string.Concat(commands.Select(Game.Run));

    public static T Find<T>() where T : MonoBehaviour => Game.Find<T>();

    public static ShopController Shop() => Find<ShopController>();

    public static List<GameObject> Children(Component c) =>
        c.transform.children.Select(t => t.gameObject).Where(g => g != null).ToList();

    public static ItemScript Entry(Component list, int id) =>
        Children(list).Select(g => g.GetComponent<ItemScript>()).First(s => s.m_Item.ID == id);

    public static AudioSource Sound<T>() where T : MonoBehaviour => Find<T>().GetComponent<AudioSource>();

    /// <summary>
    /// Returns null when the source isn't playing, so tests can assert silence.
    /// </summary>
    public static string Playing<T>() where T : MonoBehaviour => Sound<T>().isPlaying ? Sound<T>().clip.name : null;

    public static CatObjMgr Cat(int i = 0) => CatAi.catList[i].GetComponent<CatObjMgr>();

    static List<(FieldInfo, object)> Snapshot()
    {
        var list = new List<(FieldInfo, object)>();
        foreach (Assembly a in new[] { typeof(GM).Assembly, typeof(GameObject).Assembly, typeof(Game).Assembly })
            foreach (Type t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral)
                    {
                        object v = f.GetValue(null);
                        // Dictionaries are copied into a Hashtable and other non-string sequences
                        // into a List of objects, so later changes to the live collection don't
                        // alter the snapshot. Any other value is stored as it is.
                        list.Add((f, v is IDictionary d ? new Hashtable(d) : v is IEnumerable e && !(v is string) ? e.Cast<object>().ToList() : v));
                    }
        return list;
    }

    static void Restore(FieldInfo f, object saved)
    {
        object now = f.GetValue(null);
        // Collections are emptied and refilled in place rather than replaced, so readonly fields
        // and every other holder of the same instance see the first contents again.
        if (saved is Hashtable entries && now is IDictionary d)
        {
            d.Clear();
            foreach (DictionaryEntry e in entries) d.Add(e.Key, e.Value);
        }
        else if (saved is List<object> items && now != null)
        {
            // Clear and Add are found by reflection because the collection's element types are not
            // known here.
            now.GetType().GetMethod("Clear").Invoke(now, null);
            foreach (object o in items) now.GetType().GetMethod("Add").Invoke(now, new[] { o });
        }
        else if (!f.IsInitOnly)
            f.SetValue(null, saved);
    }
}
