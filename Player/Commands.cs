// The player's typed commands: touches, button presses, waits, pauses, messages and a text view of the screen.
using System;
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
        string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        string command = words[0];
        if (command == "tap" && words.Length == 3)
        {
            Vector3 point = new Vector3(Number(words[1]), Number(words[2]), 0);
            Engine.SetPointer(true, point);
            Engine.Step();
            Engine.SetPointer(false, point);
            Engine.Run(0.1f);
            output.WriteLine("tapped " + words[1] + " " + words[2]);
        }
        else if (command == "hold" && words.Length == 4)
        {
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
            Engine.Step();
            output.WriteLine("resumed");
        }
        else if (command == "send" && (words.Length == 3 || words.Length == 4))
        {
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
            output.WriteLine("bye");
            return false;
        }
        else
        {
            output.WriteLine(Usage);
        }
        if (Engine.QuitRequested)
        {
            output.WriteLine("the game quit");
            return false;
        }
        return true;
    }

    // The object at a scene path: a root object's name, then a Transform.Find path below it.
    public static GameObject Find(string path)
    {
        int slash = path.IndexOf('/');
        string root = slash < 0 ? path : path.Substring(0, slash);
        foreach (GameObject go in Engine.Objects)
        {
            if (go.transform.parent == null && go.name == root)
            {
                if (slash < 0)
                {
                    return go;
                }
                Transform child = go.transform.Find(path.Substring(slash + 1));
                return child == null ? null : child.gameObject;
            }
        }
        return null;
    }

    // The scene path of an object, root first.
    public static string PathOf(Transform t)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return path;
    }

    string Click(string path)
    {
        GameObject go = Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            return "no button at " + path;
        }
        if (!go.activeInHierarchy)
        {
            return path + " is not active";
        }
        if (!button.interactable)
        {
            return path + " is not interactable";
        }
        button.onClick.Invoke();
        Engine.Step();
        return "clicked " + path;
    }

    // As Unity's UnitySendMessage: calls the public method on every component of the named object that has it.
    string Send(string name, string method, string argument)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            return "no active object " + name;
        }
        int calls = 0;
        foreach (Component component in go.GetComponents<Component>())
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (info == null)
            {
                continue;
            }
            ParameterInfo[] parameters = info.GetParameters();
            object[] arguments = parameters.Length == 0 ? new object[0]
                : new object[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
            info.Invoke(component, arguments);
            calls++;
        }
        if (calls == 0)
        {
            return "no public method " + method + " on " + name;
        }
        Engine.Step();
        return "sent " + method + " to " + name;
    }

    void ShowScreen(TextWriter output)
    {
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
        output.WriteLine(path + ": active " + go.activeSelf + ", in hierarchy " + go.activeInHierarchy);
        output.WriteLine("  position " + Vector(t.position) + ", local " + Vector(t.localPosition));
        output.WriteLine("  angles " + Vector(t.eulerAngles) + ", scale " + Vector(t.localScale));
        Graphic graphic = go.GetComponent<Graphic>();
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (graphic != null)
        {
            output.WriteLine("  colour " + Colour(graphic.color));
        }
        else if (sprite != null)
        {
            output.WriteLine("  colour " + Colour(sprite.color));
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            output.WriteLine("  text \"" + text.text + "\"");
        }
        Image image = go.GetComponent<Image>();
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
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Vector(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }

    static string Colour(Color c)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }
}
