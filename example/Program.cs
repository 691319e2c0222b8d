using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads "MainMenu" and plays the game from commands read one a line, until the input ends or the
/// game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.setup();
        Engine.Load("MainMenu");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                Console.WriteLine("> " + line);
                try
                {
                    run(line);
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
                {
                    Console.WriteLine("Bad command: " + e.Message);
                }
            }
        }
        if (Application.quitRequested)
        {
            Console.WriteLine("The game quit");
        }
    }

    public static void run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                Engine.Play(number(words[1]));
                break;
            case "axis":
                Input.axes[words[1]] = number(words[2]);
                break;
            case "hold":
                Input.buttons.Add(words[1]);
                break;
            case "release":
                Input.buttons.Remove(words[1]);
                break;
            case "key":
                Input.keysUp.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "swipe":
                touch(0, 0, TouchPhase.Began);
                Engine.Frame();
                touch(number(words[1]), number(words[2]), TouchPhase.Ended);
                Engine.Frame();
                break;
            case "click":
                click(words[1].Split('.'), words.Skip(2).ToArray());
                break;
            case "show":
                show();
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    static float number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void touch(float dx, float dy, TouchPhase phase)
    {
        Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 + dx, Screen.height / 2 + dy), phase = phase });
    }

    /// <summary>
    /// What a UI button does: calls the method on each active script of that type or one derived from it.
    /// </summary>
    static void click(string[] target, string[] arguments)
    {
        Type type = typeof(LevelManager).Assembly.GetType(target[0]);
        MethodInfo method = type?.GetMethods().FirstOrDefault(m => m.Name == target[1] && m.GetParameters().Length == arguments.Length);
        int reached = 0;
        foreach (MonoBehaviour script in Engine.Active<MonoBehaviour>().Where(s => method != null && type.IsInstanceOfType(s) && s.enabled).ToList())
        {
            reached++;
            try
            {
                method.Invoke(script, arguments.Select((a, i) => Convert.ChangeType(a, method.GetParameters()[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Engine.Report(e.InnerException);
            }
        }
        if (reached == 0)
        {
            Console.WriteLine("The click reached no script: " + string.Join(".", target));
        }
    }

    /// <summary>
    /// Prints what the screen would show: a line for each active object.
    /// </summary>
    static void show()
    {
        Console.WriteLine($"{Engine.sceneName} at {Time.time:0.00} s, screen {Screen.width}x{Screen.height}" + (Screen.fullScreen ? " full screen" : " windowed"));
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Transform t = go.transform;
            string line = $"  {go.name} {t.position} rot {t.eulerAngles.z:0.#} scale {(Vector2)t.localScale}";
            foreach (Component c in go.GetComponents<Component>())
            {
                line += c switch
                {
                    Text text => $" text \"{text.text}\"",
                    TextMesh text => $" text \"{text.text}\"",
                    Image image => $" sprite {image.sprite}",
                    SpriteRenderer renderer => $" sprite {renderer.sprite} color {renderer.color}",
                    Animator animator => $" animation {animator.state}" + string.Concat(animator.bools.Select(b => $" {b.Key}={b.Value}")),
                    _ => ""
                };
            }
            Console.WriteLine(line);
        }
    }
}
