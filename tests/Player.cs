using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is shared state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scene that the start builds, with the start's own commands, from no save.
public abstract class Player
{
    protected readonly StringWriter console = new StringWriter();

    protected Player()
    {
        // PlayerPrefs is a file that outlives runs, so each test starts from no save.
        PlayerPrefs.DeleteKey("saveMorseChat");
        // The output is redirected before Load so that Start's log is captured.
        Console.SetOut(console);
        Program.Load();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Play(command);
        }
    }

    // Keys Morse: a dot is held 0.3 s, a dash 1.5 s, a space waits for the next letter; the last press writes the letter.
    protected static void Key(string morse)
    {
        foreach (char symbol in morse)
        {
            if (symbol == ' ')
            {
                Play("wait 2");
            }
            else
            {
                // At 0.1 s a frame, a dot holds for 3 frames and a dash for 15, followed by a 0.3
                // s gap inside the letter.
                Play("down", symbol == '.' ? "wait 0.3" : "wait 1.5", "up", "wait 0.3");
            }
        }
        // The 2 s wait ends the letter, and the next press writes it. The button is left down, so
        // callers must send "up".
        Play("wait 2", "down");
    }

    protected static GameObject Find(string parent, string name)
    {
        // The lookup is by parent as well, because names such as "Code" repeat under several
        // objects.
        return Engine.Objects.First(gameObject => gameObject.name == name && gameObject.transform.parent?.gameObject.name == parent);
    }

    protected static string Text(string parent, string name)
    {
        return Find(parent, name).GetComponent<Text>().text;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Engine.Objects.First(gameObject => gameObject.name == name).GetComponent<T>();
    }

    protected static SaveState State
    {
        get { return UnityEngine.Object.FindObjectOfType<UserInterface>().state; }
    }

    // Plays one round of the learning game: the shown word keyed right.
    protected static void WinWord()
    {
        Play("LerningGameWords.Begin");
        Key(Text("LerningGameWords", "Code"));
        Play("up");
    }
}
