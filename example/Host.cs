// Unity's part for the scripts: loads a scene and turns each command line into what the engine
// would deliver: taps, animation events, drags, contacts, the mouse, and time passing.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    // A new run of the game: the scenes registered, the saved preferences read, scene loaded.
    public static void Start(string scene)
    {
        // Builders and resources go in before Reset, which empties the scene, clears Output and
        // reads the saved preferences; an unknown scene name then leaves no scene, only an error
        // line.
        Scenes.Register();
        Engine.Reset();
        Engine.Load(scene);
    }

    // PATH is a path from a root object, as Canvas/area2/door.
    public static GameObject Find(string path)
    {
        // Splits off only the root name: "Canvas/area2/door" gives root Canvas and the rest
        // area2/door, which is looked up beneath it. Roots come from Engine.Objects(), inactive
        // ones included; the first root with that name wins, and an unknown root gives null.
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject root = Engine.Objects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0]);
        Transform found = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
        return found?.gameObject;
    }

    public static void Execute(string line)
    {
        // Text after '#' is a comment; the rest splits on whitespace, so a blank or comment-only
        // line does nothing.
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Guard prints any exception, such as one from a missing word or an unparsable number, and
        // the next line still runs.
        Engine.Guard(() => Run(words));
    }

    static void Run(string[] words)
    {
        // A path may hold spaces ("Canvas/invisible wall"): it is the longest run of words that names an object.
        var w = new System.Collections.Generic.List<string> { words[0] };
        for (int i = 1; i < words.Length; i++)
        {
            // Tries the longest join first. In "hit Canvas/invisible wall Canvas/area1/item", at i
            // = 1 the ends 4 and then 3 are tried; end 3 joins "Canvas/invisible wall", which
            // names an object, so it becomes one word and i moves past it. Method names and
            // numbers name nothing and stay single words, since 0 from FirstOrDefault means no
            // match.
            int end = Enumerable.Range(i + 1, words.Length - i).Reverse().FirstOrDefault(e => Find(string.Join(" ", words, i, e - i)) != null);
            if (end == 0) end = i + 1;
            w.Add(string.Join(" ", words, i, end - i));
            i = end - 1;
        }
        switch (w[0])
        {
            // tap goes through Reachable and is refused on hidden or disabled targets; call
            // invokes in the same way but needs only that the object exists.
            case "tap":
                GameObject tapped = Reachable(w[1]);
                if (tapped != null) Call(tapped, w[2], w.Skip(3));
                break;
            case "call":
                GameObject called = Need(w[1]);
                if (called != null) Call(called, w[2], w.Skip(3));
                break;
            case "drag":
                Drag(w[1], w.Count > 2 ? w[2] : null);
                break;
            case "hit":
                Hit(w[1], w[2]);
                break;
            case "mouse":
                Engine.Mouse(w[1] == "down", Number(w[2]), Number(w[3]));
                break;
            case "wait":
                Engine.Run(Number(w[1]));
                break;
            case "show":
                GameObject shown = Need(w[1]);
                if (shown != null) Show(shown);
                break;
            case "prefs":
                Engine.Print("[prefs] " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
                break;
            case "load":
                Engine.Load(w[1]);
                break;
            default:
                Engine.Print("[error] unknown command: " + w[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture reads "0.5" as a half on any locale; a word that is not a number throws,
    /// and Guard reports it.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static GameObject Need(string path)
    {
        GameObject obj = Find(path);
        if (obj == null) Engine.Print("[error] no object " + path);
        return obj;
    }

    // Unity delivers no tap or drag to an inactive object, nor through a disabled Image, Button or EventTrigger:
    // the object at path when the player can reach it, else null after saying why.
    static GameObject Reachable(string path)
    {
        GameObject obj = Need(path);
        if (obj == null) return null;
        // Refused, for example, for Canvas/area2/mop in a stage: area2 starts hidden and the mop's
        // Image is disabled.
        if (obj.activeInHierarchy && !obj.components.Any(c => (c is Image || c is Button || c is EventTrigger) && !((Behaviour)c).enabled)) return obj;
        Engine.Print("[refused] " + path);
        return null;
    }

    // Component.Method [INT]: the public method of the component of that type on obj.
    static void Call(GameObject obj, string target, System.Collections.Generic.IEnumerable<string> args)
    {
        // The component is the first whose type name matches exactly. The arguments must be whole
        // numbers, and the method is the first public one with that name and argument count.
        string[] parts = target.Split('.');
        Component component = obj.components.FirstOrDefault(c => c.GetType().Name == parts[0]);
        object[] values = args.Select(a => (object)int.Parse(a, CultureInfo.InvariantCulture)).ToArray();
        MethodInfo method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == values.Length);
        if (method == null)
        {
            Engine.Print("[error] no method " + target + " on " + obj.name);
            return;
        }
        // An exception from the method arrives wrapped in TargetInvocationException, which Guard
        // unwraps before printing.
        method.Invoke(component, values);
    }

    static void Drag(string path, string targetPath)
    {
        GameObject obj = Reachable(path);
        // The target is looked up before the early return, so a bad target path is reported even
        // when the drag is refused; a missing or inactive target still gives a drag without
        // contact.
        GameObject target = targetPath == null ? null : Need(targetPath);
        if (obj == null) return;
        var data = new PointerEventData();
        // One PointerEventData serves all three drag messages. OnEndDrag comes between trigger
        // enter and exit, so a drop handler runs while the contact is open.
        Engine.Deliver(obj, "OnBeginDrag", data);
        Engine.Deliver(obj, "OnDrag", data);
        bool touches = target != null && target.activeInHierarchy;
        if (touches) Touch(obj, target, "OnTriggerEnter2D");
        Engine.Deliver(obj, "OnEndDrag", data);
        if (touches) Touch(obj, target, "OnTriggerExit2D");
    }

    static void Hit(string path, string otherPath)
    {
        GameObject a = Need(path), b = Need(otherPath);
        if (a == null || b == null) return;
        if (!a.activeInHierarchy || !b.activeInHierarchy)
        {
            // Names path when a is inactive, else otherPath, so when both are inactive only path
            // is named.
            Engine.Print("[refused] " + (a.activeInHierarchy ? otherPath : path));
            return;
        }
        Touch(a, b, "OnTriggerEnter2D");
        Engine.Deliver(a, "OnCollisionEnter2D", new Collision2D(Collider(b)));
        Engine.Deliver(b, "OnCollisionEnter2D", new Collision2D(Collider(a)));
    }

    static void Touch(GameObject a, GameObject b, string message)
    {
        Engine.Deliver(a, message, Collider(b));
        Engine.Deliver(b, message, Collider(a));
    }

    /// <summary>
    /// A missing Collider2D is added and stays on the object, so a later show lists it.
    /// </summary>
    static Collider2D Collider(GameObject obj) { return obj.GetComponent<Collider2D>() ?? obj.AddComponent<Collider2D>(); }

    static void Show(GameObject obj)
    {
        Engine.Print("[show] " + obj.name + " active=" + obj.activeSelf + " inHierarchy=" + obj.activeInHierarchy + " tag=" + obj.tag
            + " position=" + obj.transform.localPosition + " scale=" + obj.transform.localScale);
        // Transform is skipped. Each other component prints one line, with Text newlines written
        // as \n, and an Animator lists each parameter set so far.
        foreach (Component c in obj.components.Where(c => !(c is Transform)))
        {
            string line = "  " + c.GetType().Name + (c is Behaviour b ? " enabled=" + b.enabled : "");
            if (c is SpriteRenderer r) line += " sprite=" + r.sprite?.name + " color=" + r.color;
            if (c is Image i) line += " sprite=" + i.sprite?.name + " color=" + i.color;
            if (c is Text t) line += " text=" + t.text.Replace("\n", "\\n") + " color=" + t.color;
            if (c is AudioSource s) line += " clip=" + s.clip?.name + " playing=" + s.isPlaying;
            if (c is Rigidbody2D body) line += " velocity=" + body.velocity + " gravityScale=" + body.gravityScale;
            if (c is Animator a) line += " " + string.Join(" ", a.values.Select(p => p.Key + "=" + p.Value));
            Engine.Print(line);
        }
    }
}
