/*
 * Turns text command lines into simulated player input against the engine and reports back as
 * text. Start registers the scenes, loads Title and steps one frame, so it must run before any Run
 * call. Run strips a trailing '#' comment, splits on spaces and dispatches on the first word. Each
 * action (a button method found by reflection, an OnClick message, a moved object with the pointer
 * following it, or an Escape key) is followed by stepping frames. Once End has run, Ended stays
 * true, Frames steps no more and Run answers every line with an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The host's commands, from Program's standard input or the tests; a frame is 1/30 s.
public static class Game
{
    /// <summary>
    /// Only End sets this to true, and Start sets it back to false.
    /// </summary>
    public static bool Ended { get; private set; }

    // Loads Title and runs its first frame.
    public static void Start()
    {
        Ended = false;
        Scenes.Register();
        Engine.LoadNow("Title");
        Frames(1);
    }

    /// <summary>
    /// Returns the text to print: empty on success, otherwise a message ending in a newline. For
    /// example, "wait 1.5 # pause" keeps ["wait", "1.5"] and steps 45 frames.
    /// </summary>
    public static string Run(string line)
    {
        int hash = line.IndexOf('#');
        string[] a = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank and comment-only lines, and every line after the game has ended, print nothing.
        if (a.Length == 0 || Ended) return "";
        try
        {
            // A missing argument throws IndexOutOfRangeException and a bad number throws
            // FormatException. Both are caught and, like an unknown first word, reach the message
            // at the end.
            switch (a[0])
            {
                case "wait": Frames(Num(a[1]) * 30); return "";
                case "press": return Press(a[1]);
                // "click cat" targets the first cat, and "click 12" targets the active list entry
                // whose item ID is 12.
                case "click": return Click(a[1] == "cat" ? Cat()?.gameObject : Entry(int.Parse(a[1]))?.gameObject);
                case "drag": return Drag(a[1], Num(a[2]), Num(a[3]));
                // Escape is the only key accepted. It is added before the frame is stepped, so
                // that frame sees it.
                case "key" when a[1] == "escape": Input.keysDown.Add(KeyCode.Escape); Frames(1); return "";
                case "show": return Show();
                case "quit": Application.Quit(); End(); return "";
            }
        }
        catch (IndexOutOfRangeException) { }
        catch (FormatException) { }
        return "unknown command: " + line + "\n";
    }

    public static T Find<T>() where T : MonoBehaviour =>
        Engine.behaviours.OfType<T>().FirstOrDefault(b => b.gameObject.activeInHierarchy);

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Counts are rounded half to even: 2.5 gives 2 frames and 0.3 gives none.
    /// </summary>
    static void Frames(float count)
    {
        for (int i = 0; i < Math.Round(count) && !Ended; i++)
        {
            Engine.Frame();
            // A quit raised during a frame ends the run at once, so the remaining frames are
            // skipped.
            if (Engine.quit) End();
        }
    }

    static void End()
    {
        Engine.Shutdown();
        Ended = true;
    }

    // As an NGUI button: the first of ButtonMg, ShopButtonMg, InfoPopController with that method.
    static string Press(string name)
    {
        // This order settles name clashes: a method that ButtonMg has wins over the same method in
        // the others. A type with no active instance comes back null and is skipped.
        foreach (MonoBehaviour b in new MonoBehaviour[] { Find<ButtonMg>(), Find<ShopButtonMg>(), Find<InfoPopController>() })
        {
            // Only public instance methods that take no parameters can match.
            MethodInfo m = b?.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (m == null) continue;
            m.Invoke(b, null);
            Frames(1);
            return "";
        }
        return "no button " + name + "\n";
    }

    static ItemScript Entry(int id) =>
        Engine.behaviours.OfType<ItemScript>().FirstOrDefault(s => s.gameObject.activeInHierarchy && s.m_Item != null && s.m_Item.ID == id);

    static CatObjMgr Cat() => CatAi.catList.FirstOrDefault(c => c != null)?.GetComponent<CatObjMgr>();

    static string Click(GameObject go)
    {
        if (go == null) return "nothing to click\n";
        go.SendMessage("OnClick");
        Frames(1);
        return "";
    }

    // Drags to local x, y: the pointer follows, one frame passes, then the drag ends.
    static string Drag(string what, float x, float y)
    {
        // "cat" with no cat present falls through to the cleaner check and then to "nothing to
        // drag".
        if (what == "cat" && Cat() is CatObjMgr cat)
        {
            cat.DragStart();
            Move(cat.catBody.transform, x, y);
            cat.DragStop();
            return "";
        }
        GameObject cleaner = CleanObjMgr.cleanObjList.FirstOrDefault(c => c != null);
        if (what == "cleaner" && cleaner != null)
        {
            CleanObj clean = cleaner.GetComponent<CleanObj>();
            clean.DragOn();
            Move(clean.cleaner.transform, x, y);
            clean.DragOff();
            return "";
        }
        return "nothing to drag\n";
    }

    static void Move(Transform t, float x, float y)
    {
        t.localPosition = new Vector3(x, y, 0);
        // The pointer is set to the world position of the new spot, so code reading it during the
        // frame sees the drag there.
        Input.mousePosition = t.position;
        Frames(1);
    }

    // The active objects as a tree: labels, sprites, animator values, clips, where cats and hairs stand.
    static string Show()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in Engine.roots) Show(root, 0, sb);
        return sb.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder sb)
    {
        // An inactive object hides its whole subtree.
        if (!go.activeSelf) return;
        sb.Append(' ', depth * 2).Append(go.name);
        foreach (Component c in go.components)
        {
            if (c is UILabel l && !string.IsNullOrEmpty(l.text)) sb.Append(" \"").Append(l.text.Replace("\n", "\\n")).Append('"');
            if (c is UISprite s && !string.IsNullOrEmpty(s.spriteName)) sb.Append(" [").Append(s.spriteName).Append(']');
            if (c is Animator an && an.values.Count > 0) sb.Append(" {").Append(string.Join(", ", an.values.Select(v => v.Key + "=" + v.Value))).Append('}');
            if (c is AudioSource au && au.isPlaying) sb.Append(" playing ").Append(au.clip?.name);
            // Objects with a collider show their rounded local position: (12.6, -3.4) prints
            // "@13,-3".
            if (c is Collider) sb.Append(" @").Append(Math.Round(go.transform.localPosition.x)).Append(',').Append(Math.Round(go.transform.localPosition.y));
        }
        sb.Append('\n');
        foreach (Transform child in go.transform.children) Show(child.gameObject, depth + 1, sb);
    }
}
