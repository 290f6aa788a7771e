using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Plays the Unity player's part: loads the scenes that Scenes builds, runs frames at a fixed step and
/// hands each typed command on as a key, a mouse message or a UI button's call.
/// </summary>
public class Game
{
    public const float step = 1f / 32; //one frame; a power of two, so frames add up to whole seconds

    public Game(string dataFolder)
    {
        Application.persistentDataPath = dataFolder;
        Host.output.Clear();
        Host.hasQuit = false;
        Scenes.AddToBuild();
        SceneManager.LoadScene("MainMenu");
        Host.RunFrame(step);
    }

    //the object of that name that is on screen (active), else null
    public GameObject Find(string name) => Host.objects.FirstOrDefault(found => found.name == name && found.activeInHierarchy);

    public void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                double frames = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / step);
                for (int frame = 0; frame < frames; frame++) Host.RunFrame(step);
                break;
            case "key":
                Host.RunFrame(step, Enum.Parse<KeyCode>(words[1], true));
                break;
            case "click":
                Send(words[1], "OnMouseDown");
                break;
            case "hover":
                Send(words[1], "OnMouseEnter");
                break;
            case "leave":
                Send(words[1], "OnMouseExit");
                break;
            case "button":
                Press(words);
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    GameObject OnScreen(string name)
    {
        GameObject found = Find(name);
        if (found == null) Console.WriteLine(name + " is not on screen.");
        return found;
    }

    void Send(string name, string message)
    {
        GameObject target = OnScreen(name);
        if (target == null) return;
        target.SendMessage(message);
        Host.RunFrame(step);
    }

    //button OBJ METHOD [ARG]: calls a public method of a script on OBJ, as a UI button's click would
    void Press(string[] words)
    {
        GameObject target = OnScreen(words[1]);
        if (target == null) return;
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(words[2]);
            if (method == null) continue;
            method.Invoke(script, method.GetParameters().Select(parameter => Argument(parameter.ParameterType, words[3])).ToArray());
            Host.RunFrame(step);
            return;
        }
        Console.WriteLine(words[1] + " has no method " + words[2] + ".");
    }

    static object Argument(Type type, string word)
    {
        if (type == typeof(int)) return int.Parse(word);
        if (type == typeof(GameObject)) return Host.objects.First(found => found.name == word);
        if (type == typeof(Material)) return Scenes.materials.First(found => found.name == word);
        return word;
    }

    //each object on screen with its text, sprite set, material and disabled scripts, then the cursor
    void Look()
    {
        foreach (GameObject shown in Host.objects.Where(found => found.activeInHierarchy))
        {
            string line = shown.name;
            TMP_Text text = shown.GetComponent<TMP_Text>();
            if (text != null) line += "  text: \"" + text.text + "\"";
            if (text?.spriteAsset != null) line += "  sprites: " + text.spriteAsset.name;
            Material material = shown.GetComponent<Renderer>()?.material;
            if (material != null) line += "  material: " + material.name;
            string[] disabled = shown.GetComponents<MonoBehaviour>().Where(script => !script.enabled).Select(script => script.GetType().Name).ToArray();
            if (disabled.Length > 0) line += "  disabled: " + string.Join(", ", disabled);
            Console.WriteLine(line);
        }
        Console.WriteLine("cursor: " + (Cursor.visible ? "visible" : "hidden") + ", " + Cursor.lockState);
    }
}
