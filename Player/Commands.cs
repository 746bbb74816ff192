// The player's typed commands: touches, button presses, waits, pauses, messages and a text view of the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Commands
{
    const string Usage = "usage: tap X Y | hold X Y S | click PATH | wait S | pause | resume | send OBJECT METHOD [ARG] | show [PATH] | quit";

    // Runs one command line and writes its answer; false once the game has quit.
    public bool Execute(string line, TextWriter output)
    {
        // A FormatException from parsing a coordinate, a duration, a path index or a send argument
        // ends up here. It is answered with the usage line, and true keeps the session running.
        try
        {
            return Run(line, output);
        }
        catch (FormatException)
        {
            output.WriteLine(Usage);
            return true;
        }
    }

    bool Run(string line, TextWriter output)
    {
        // Splits on spaces and tabs with empty entries dropped, so "tap  10\t20" gives three
        // words. A blank or whitespace-only line gives none and is answered with nothing.
        string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        string command = words[0];
        // Each branch matches both the command name and its exact word count. A wrong count, such
        // as "tap 10", falls through to the usage line instead of failing on a missing word.
        if (command == "tap" && words.Length == 3)
        {
            // Coordinates parse before the pointer moves, so a bad number leaves the pointer
            // untouched. The pointer goes down, one Step runs, then it goes up and 0.1 s runs, so
            // the press and the release fall on separate steps.
            Vector3 point = new Vector3(Number(words[1]), Number(words[2]), 0);
            Engine.SetPointer(true, point);
            Engine.Step();
            Engine.SetPointer(false, point);
            Engine.Run(0.1f);
            output.WriteLine("tapped " + words[1] + " " + words[2]);
        }
        else if (command == "hold" && words.Length == 4)
        {
            // The pointer stays down for the whole Run of S seconds and is released afterwards.
            // One more Step follows so the release itself is processed.
            Vector3 point = new Vector3(Number(words[1]), Number(words[2]), 0);
            Engine.SetPointer(true, point);
            Engine.Run(Number(words[3]));
            Engine.SetPointer(false, point);
            Engine.Step();
            output.WriteLine("held " + words[1] + " " + words[2] + " for " + words[3] + " s");
        }
        else if (command == "click" && words.Length == 2)
        {
            output.WriteLine(Click(words[1]));
        }
        else if (command == "wait" && words.Length == 2)
        {
            // The duration comes from the same invariant parse as the coordinates, so "wait 1,5"
            // is a FormatException and gets the usage line.
            Engine.Run(Number(words[1]));
            output.WriteLine("waited " + words[1] + " s");
        }
        else if (command == "pause" && words.Length == 1)
        {
            Engine.Pause(true);
            output.WriteLine("paused");
        }
        else if (command == "resume" && words.Length == 1)
        {
            Engine.Pause(false);
            // One Step after unpausing, so the answer is written only after the game has advanced
            // at least once.
            Engine.Step();
            output.WriteLine("resumed");
        }
        else if (command == "send" && (words.Length == 3 || words.Length == 4))
        {
            // A fourth word becomes the single argument. With three words, null asks Send for a
            // method that takes no parameters.
            output.WriteLine(Send(words[1], words[2], words.Length == 4 ? words[3] : null));
        }
        else if (command == "show" && words.Length == 1)
        {
            ShowScreen(output);
        }
        else if (command == "show" && words.Length == 2)
        {
            ShowObject(words[1], output);
        }
        else if (command == "quit" && words.Length == 1)
        {
            // Preferences are saved before answering. The false return stops the command loop
            // without the QuitRequested check below.
            PlayerPrefs.Save();
            output.WriteLine("bye");
            return false;
        }
        else
        {
            output.WriteLine(Usage);
        }
        // Checked after every command other than quit, so a tap, click, send or wait that makes
        // the game quit ends the session after its own answer.
        if (Engine.QuitRequested)
        {
            output.WriteLine("the game quit");
            return false;
        }
        return true;
    }

    // The object at a scene path: names from a root object down, each with [i] when it has same-named siblings (0 first).
    public static GameObject Find(string path)
    {
        // A null current means the search starts among the scene's root objects, which
        // Children(null) returns.
        Transform current = null;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int index = 0;
            int open = part.IndexOf('[');
            // A bracket counts only after at least one character and with a closing bracket at the
            // end. "Row[2]" gives name "Row" and index 2, while "[2]" is looked up as a literal
            // name. A non-number such as "Row[x]" makes int.Parse throw FormatException.
            if (open > 0 && part.EndsWith("]"))
            {
                name = part.Substring(0, open);
                index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
            }
            Transform next = null;
            foreach (Transform child in Children(current))
            {
                // The post-decrement runs only when the name matches, so index counts same-named
                // siblings alone. For "a[1]", the first "a" compares 1 == 0 and leaves index at 0;
                // the second "a" then matches.
                if (child.name == name && index-- == 0)
                {
                    next = child;
                    break;
                }
            }
            // One missing part makes the whole lookup null.
            if (next == null)
            {
                return null;
            }
            current = next;
        }
        // Split always yields at least one part, so the loop has run and current is set here.
        return current.gameObject;
    }

    // The scene path of an object, as Find reads it.
    public static string PathOf(Transform t)
    {
        string path = null;
        // Walks from t up to its root, prepending each part, so the root name ends up first.
        // PathOf(null) returns null.
        for (; t != null; t = t.parent)
        {
            int index = 0;
            int count = 0;
            // index takes the count of same-named siblings seen before t, which is exactly the
            // index Find counts down. With siblings a, b, a where t is the second a, index is 1
            // and count ends at 2, giving "a[1]".
            foreach (Transform sibling in Children(t.parent))
            {
                if (sibling == t)
                {
                    index = count;
                }
                if (sibling.name == t.name)
                {
                    count++;
                }
            }
            // A bracket is written only when the name is shared. A unique name has none, and Find
            // then defaults to index 0.
            string part = count > 1 ? t.name + "[" + index + "]" : t.name;
            path = path == null ? part : part + "/" + path;
        }
        return path;
    }

    // The children of a transform, or the scene's root objects for null.
    static List<Transform> Children(Transform parent)
    {
        List<Transform> children = new List<Transform>();
        if (parent == null)
        {
            // Root order follows Engine.Objects, which fixes the [i] numbering of same-named root
            // objects for both Find and PathOf.
            foreach (GameObject go in Engine.Objects)
            {
                if (go.transform.parent == null)
                {
                    children.Add(go.transform);
                }
            }
        }
        else
        {
            // Children come in sibling order from GetChild, which is the order that bracket
            // indices count.
            for (int i = 0; i < parent.childCount; i++)
            {
                children.Add(parent.GetChild(i));
            }
        }
        return children;
    }

    string Click(string path)
    {
        GameObject go = Find(path);
        // A missing object and an object without a Button give the same answer.
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            return "no button at " + path;
        }
        // The checks run in order: button present, object active in the hierarchy, then
        // interactable. The first failure is the answer, and no listener runs.
        if (!go.activeInHierarchy)
        {
            return path + " is not active";
        }
        if (!button.interactable)
        {
            return path + " is not interactable";
        }
        try
        {
            // A listener's exception is logged rather than thrown. The click is still reported and
            // followed by a Step.
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        Engine.Step();
        return "clicked " + path;
    }

    // As Unity's UnitySendMessage: calls the public method on every component of the named object that has it.
    string Send(string name, string method, string argument)
    {
        // GameObject.Find sees only active objects, so an inactive target reads as "no active
        // object".
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            return "no active object " + name;
        }
        int calls = 0;
        string result = "";
        foreach (Component component in go.GetComponents<Component>())
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            // The parameter count must agree with the call: zero without an argument, exactly one
            // with it. Components whose method differs are skipped and not counted.
            if (info == null || info.GetParameters().Length != (argument == null ? 0 : 1))
            {
                continue;
            }
            // The argument is converted with the invariant culture to the parameter's type, so
            // "2.5" becomes a float 2.5 for a float parameter. A malformed number throws
            // FormatException and gets the usage line.
            object[] arguments = argument == null ? new object[0]
                : new object[] { Convert.ChangeType(argument, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                // Each component that returns a non-null value adds " = value" to the answer, so
                // two returning components give two suffixes.
                object value = info.Invoke(component, arguments);
                if (value != null)
                {
                    result += " = " + value;
                }
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method arrives wrapped. The inner one is logged
                // and the call still counts.
                Debug.LogException(e.InnerException);
            }
            calls++;
        }
        // With no matching component there is no Step, and the game does not advance.
        if (calls == 0)
        {
            return "no public method " + method + (argument == null ? "()" : "(ARG)") + " on " + name;
        }
        Engine.Step();
        return "sent " + method + " to " + name + result;
    }

    void ShowScreen(TextWriter output)
    {
        // Active objects are listed in Engine.Objects order. An object with both a Text and a
        // Button prints two lines under the same path.
        foreach (GameObject go in Engine.Objects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                output.WriteLine("text   " + PathOf(go.transform) + " \"" + text.text + "\"");
            }
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                output.WriteLine("button " + PathOf(go.transform) + (button.interactable ? " interactable" : " not interactable"));
            }
        }
    }

    void ShowObject(string path, TextWriter output)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            output.WriteLine("no object at " + path);
            return;
        }
        Transform t = go.transform;
        // activeSelf is the object's own flag; activeInHierarchy is also false when any parent is
        // inactive.
        output.WriteLine(path + ": active " + go.activeSelf + ", in hierarchy " + go.activeInHierarchy);
        output.WriteLine("  position " + Vector(t.position) + ", local " + Vector(t.localPosition));
        output.WriteLine("  angles " + Vector(t.eulerAngles) + ", scale " + Vector(t.localScale));
        Graphic graphic = go.GetComponent<Graphic>();
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        // A Graphic's colour is preferred, and a SpriteRenderer's is shown only when there is no
        // Graphic. Image and Text both count as Graphic.
        if (graphic != null)
        {
            output.WriteLine("  colour " + Colour(graphic.color));
        }
        else if (sprite != null)
        {
            output.WriteLine("  colour " + Colour(sprite.color));
        }
        Scrollbar bar = go.GetComponent<Scrollbar>();
        if (bar != null)
        {
            output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  size {0:0.###}", bar.size));
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            output.WriteLine("  text \"" + text.text + "\"");
        }
        Image image = go.GetComponent<Image>();
        // An Image's sprite is preferred over a SpriteRenderer's, and "none" is printed when the
        // sprite is null.
        if (image != null)
        {
            output.WriteLine("  sprite " + (image.sprite == null ? "none" : image.sprite.name));
        }
        else if (sprite != null)
        {
            output.WriteLine("  sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name));
        }
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Vector(Vector3 v)
    {
        // Up to two decimals, with trailing zeros dropped: (1.5, 2.004, 0) prints as "(1.5, 2,
        // 0)".
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }

    static string Colour(Color c)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }
}
