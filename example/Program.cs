// The start of MorseChat. It does the Unity engine's part, and no more: it builds the scene in code (scenes are not
// written here), fills the inspector fields, runs the stand-in's frame loop and passes a player's typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float step = 0.1f;

    public static void Main()
    {
        // Load builds and starts the scene before any command is read, so the first command
        // already meets objects that have run Awake, Start and one frame.
        Load();
        string command;
        // Reading stops at the end of input, where ReadLine gives null, or at the word quit;
        // either way OnApplicationQuit is then sent once.
        while ((command = Console.ReadLine()) != null && command != "quit")
        {
            Play(command);
        }
        Engine.Quit();
    }

    // Builds the scene anew, as loading it does: the objects, their fields, Awake and Start, and a first frame.
    public static void Load()
    {
        // Clear runs first because Load is also called again to reload; without it the objects of
        // the earlier load would stay in Engine.Objects, and lookups by name or type would find
        // them before the new ones.
        Engine.Clear();

        GameObject userInterface = new GameObject("UserInterface");
        Text testName = Child<Text>(userInterface, "LevelUp");
        testName.gameObject.SetActive(false);
        // The same Text serves as levelUpMassage, through its GameObject, and as testName; it
        // starts hidden.
        Set(userInterface.AddComponent<UserInterface>(), "levelUpMassage", testName.gameObject, "testName", testName);
        AlphaBet alphaBet = new GameObject("AlphaBet").AddComponent<AlphaBet>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("SettingsMenu").AddComponent<SettingsMenu>();
        // The three sprites are set before Engine.Begin, so IconPreview already has them when its
        // Awake and Start run.
        new GameObject("IconPreview").AddComponent<IconPreview>().icons = Enumerable.Range(0, 3).Select(i => new Sprite { name = "blank" + i }).ToArray();

        ChatInput clickerInput = new GameObject("ClickerChatInput").AddComponent<ChatInput>();
        GameObject clicker = new GameObject("ClickerGame");
        ClickerGame clickerGame = clicker.AddComponent<ClickerGame>();
        Child<Text>(clicker, "Enemy");
        Child<Button>(clicker, "Button");
        Set(clickerGame, "alphaBet", alphaBet, "chatInput", clickerInput, "codeText", Child<Text>(clicker, "Code"));

        ChatInput wordsInput = new GameObject("WordsChatInput").AddComponent<ChatInput>();
        GameObject words = new GameObject("LerningGameWords");
        GameObject winPanel = Child(words, "WinPanel");
        winPanel.SetActive(false);
        Set(words.AddComponent<LerningGameWords>(), "chatInput", wordsInput, "wordText", Child<Text>(words, "Word"), "codeText", Child<Text>(words, "Code"),
            "SpellingCode", Child<Text>(words, "SpellingCode"), "writeText", Child<Text>(words, "Write"), "ExitButton", Child(words, "ExitButton"),
            "RestartButton", Child(words, "RestartButton"), "WinPanel", winPanel);

        GameObject tests = new GameObject("TestsController");
        TestsController testsController = tests.AddComponent<TestsController>();
        // One button per entry of testsNames, named Test1, Test2 and so on, each with a TestAssets
        // whose testLevel is its number counted from 1.
        for (int i = 1; i <= alphaBet.testsNames.Length; i++)
        {
            Child<Button>(tests, "Test" + i).gameObject.AddComponent<TestAssets>().testLevel = i;
        }
        GameObject testGame = new GameObject("TestGame");
        Set(testGame.AddComponent<TestGame>(), "alphaBet", alphaBet, "testsController", testsController, "codeText", Child<Text>(testGame, "Code"));

        Engine.Begin();
        // Engine.Clear leaves Time.time as it was, so after a reload the clock goes on from the
        // earlier run's time.
        Engine.Frame(step, false, false);
    }

    public static void Play(string command)
    {
        // Splitting into at most two parts keeps everything after the first space as one argument:
        // SettingsMenu.SetNickname Ann Lee passes Ann Lee.
        string[] words = command.Split(' ', 2);
        string[] call = words[0].Split('.');
        if (words[0] == "down" || words[0] == "up")
        {
            // Each of down and up is one frame of step seconds with that mouse event set for that
            // frame only; a held button is the frames between them.
            Engine.Frame(step, words[0] == "down", words[0] == "up");
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
        {
            // Starting at half a step keeps float error from adding or losing a frame, so the
            // frame count is seconds divided by step, rounded: wait 0.3 counts 0.05, 0.15, 0.25
            // and runs three frames.
            for (float waited = step / 2; waited < seconds; waited += step)
            {
                Engine.Frame(step, false, false);
            }
        }
        else if (words[0] == "show")
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                Console.WriteLine((gameObject.transform.parent != null ? gameObject.transform.parent.gameObject.name + "/" : "") + gameObject.name + (gameObject.activeSelf ? "" : " (inactive)")
                    + (gameObject.GetComponent<Text>() != null ? " text: \"" + gameObject.GetComponent<Text>().text.Replace("\n", "\\n") + "\"" : "")
                    + (gameObject.GetComponent<Button>() != null ? " interactable: " + gameObject.GetComponent<Button>().interactable : "")
                    + (gameObject.GetComponent<Image>() != null ? " sprite: " + gameObject.GetComponent<Image>().sprite.name : ""));
            }
        }
        else if (call.Length == 2)
        {
            GameObject target = Engine.Objects.FirstOrDefault(gameObject => gameObject.name == call[0]);
            object[] arguments = words.Length == 2 ? new object[] { words[1] } : new object[0];
            // With an argument only a method taking one string matches, without one only a method
            // with no parameters; this GetMethod overload finds public methods only, and the
            // target is the first object of that name in creation order.
            Type[] parameters = Enumerable.Repeat(typeof(string), arguments.Length).ToArray();
            Component component = target?.GetComponents<Component>().FirstOrDefault(found => found.GetType().GetMethod(call[1], parameters) != null);
            if (target == null)
            {
                Console.WriteLine("No object " + call[0]);
            }
            else if (component == null)
            {
                Console.WriteLine("No method " + call[1] + (arguments.Length == 0 ? "()" : "(text)") + " on " + call[0]);
            }
            else
            {
                // An exception from the called method comes out wrapped in a
                // TargetInvocationException.
                component.GetType().GetMethod(call[1], parameters).Invoke(component, arguments);
            }
        }
        else
        {
            Console.WriteLine("Unknown command: " + command);
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        return Child(parent, name).AddComponent<T>();
    }

    // Fills inspector fields, as the scene would: pairs of a field's name and its value.
    static void Set(Component component, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Instance, Public and NonPublic together reach private serialized fields; a field
            // name that is not found makes GetField return null and SetValue throw.
            component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
    }
}
