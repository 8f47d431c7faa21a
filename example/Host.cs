// The host's part, which Unity plays for the game's scripts, and no more: it registers the two scenes,
// starts in scene 0, runs frames of 1/50 s and takes the player's input as lines on standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float frameTime = 1 / 50f;

    public static void Main()
    {
        Launch();
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
        PlayerPrefs.Save();
    }

    public static void Launch()
    {
        SceneManager.scenes[0] = Scenes.Lobby;
        SceneManager.scenes[1] = Scenes.Game;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
        Frames(1);
    }

    public static void Command(string line)
    {
        switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            case ["click", var button] when Click(button):
                Frames(1);
                break;
            case ["tap"]:
                Input.touchCount = 1;
                Input.held.Add(KeyCode.Mouse0);
                Frames(1);
                break;
            case ["hold", "space", var count] when int.TryParse(count, out int frames):
                Input.held.Add(KeyCode.Space);
                Frames(frames);
                break;
            case ["frames", var count] when int.TryParse(count, out int frames):
                Frames(frames);
                break;
            case ["point", var name] when Find(name) != null:
                Find(name).SendMessage("OnMouseEnter");
                break;
            case ["show"]:
                Show();
                break;
            default:
                Console.Error.WriteLine("unknown input: " + line);
                break;
        }
        Input.touchCount = 0;
        Input.held.Clear();
    }

    /// <summary>A scene object by name, shown or not.</summary>
    public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.name == name);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Frame(frameTime);
    }

    /// <summary>A UI button: calls that public method of that script in the current scene.</summary>
    static bool Click(string button)
    {
        var (type, method) = (button.Split('.')[0], button.Split('.').Last());
        var script = PlayerLoop.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == type);
        var call = script?.GetType().GetMethod(method, Type.EmptyTypes);
        call?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        return call != null;
    }

    static void Show()
    {
        foreach (var o in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            Console.WriteLine($"{o.name} {o.transform.position}" + (text == null ? "" : $" \"{text.text}\" {text.color}"));
        }
    }
}
