using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, played as a player does.
public class JobTests : Player
{
    [Fact]
    public void StartMakesANewSaveAndLogsIt()
    {
        Assert.Contains("<username>Player</username>", console.ToString());
        Assert.True(PlayerPrefs.HasKey("saveMorseChat"));
    }

    [Fact]
    public void KeyingWritesLetters()
    {
        Play("ClickerChatInput.Begin");
        Key(".- -...");
        Assert.Equal("Ab", Get<ChatInput>("ClickerChatInput").line);
    }

    [Fact]
    public void ClickerGameExecutesTheKeyedEnemyAndClearsAWrongLetter()
    {
        ClickerGame clicker = Get<ClickerGame>("ClickerGame");
        Play("ClickerGame.Begin");
        string enemy = Text("ClickerGame", "Enemy");
        // The enemy's own Morse, as ClickerGame spells it for the lower-case text; Key leaves the
        // button held on its last press, and the up releases it.
        Key(clicker.TranslateToMorse(enemy.ToLower()));
        Play("up");
        Assert.Contains(enemy + " Executed", console.ToString());
        Assert.Null(Get<ChatInput>("ClickerChatInput").line);

        enemy = Text("ClickerGame", "Enemy");
        // One symbol that cannot be the enemy: a dot spells E, so against E a dash is keyed,
        // against any other letter a dot.
        Key(enemy == "E" ? "-" : ".");
        Assert.Null(Get<ChatInput>("ClickerChatInput").line);
        Assert.Equal(enemy, Text("ClickerGame", "Enemy"));

        Play("ClickerGame.Leave", "up");
        Assert.False(clicker.isActive);
        Assert.False(Get<ChatInput>("ClickerChatInput").isActive);
    }

    [Fact]
    public void LearningGameWinsTheKeyedWordAndPausesInHelp()
    {
        // A quick down and up, one frame each, is a dot; during help it leaves spellingCode null,
        // after ReturnHelp it shows the dot.
        Play("LerningGameWords.Begin", "LerningGameWords.Help", "down", "up");
        Assert.Null(Get<ChatInput>("WordsChatInput").spellingCode);
        Play("LerningGameWords.ReturnHelp", "down", "up");
        Assert.Equal(".", Get<ChatInput>("WordsChatInput").spellingCode);

        WinWord();
        Assert.True(Find("LerningGameWords", "WinPanel").activeSelf);
        Assert.False(Find("LerningGameWords", "ExitButton").activeSelf);
        Assert.False(Find("LerningGameWords", "RestartButton").activeSelf);
        // One word is worth 100/6 exp, so six wins reach 100.
        Assert.Equal(100f / 6, State.exp);

        Play("LerningGameWords.Restart", "LerningGameWords.Leave", "up");
        Assert.False(Get<ChatInput>("WordsChatInput").isActive);
    }

    [Fact]
    public void LevelUpOwesTheTest()
    {
        for (int i = 0; i < 6; i++)
        {
            WinWord();
        }
        Assert.Equal(1, State.level);
        Assert.False(State.isTestPassed);
        Assert.True(Find("UserInterface", "LevelUp").activeSelf);
        Assert.Equal("Test 1 (A-F)\n", Text("UserInterface", "LevelUp"));
        Assert.Contains("Ad shown: video", console.ToString());

        // With the test still owed, a seventh win leaves exp at 0.
        WinWord();
        Assert.Equal(0, State.exp);
    }

    [Fact]
    public void TestOfTheLevelUnlocksAndPassesOnlyOnTheRightLetter()
    {
        State.level = 1;
        State.isTestPassed = false;
        Play("TestsController.Begin", "wait 0.1");
        // One frame passes before the buttons are read; at level 1 only Test1 is interactable.
        Assert.Equal(new[] { true, false, false, false, false, false }, Enumerable.Range(1, 6).Select(i => Get<Button>("Test" + i).interactable));

        Play("Test1.SetTest", "TestGame.Begin");
        LerningGameWords words = Get<LerningGameWords>("LerningGameWords");
        string code = Text("TestGame", "Code");
        Play("TestGame.TestInput ?");
        Assert.False(State.isTestPassed);
        Assert.Equal(code, Text("TestGame", "Code"));

        // Of the letters a to f, the one whose Morse is the shown code; Single fails the test
        // unless exactly one matches.
        Play("TestGame.TestInput " + "abcdef".Select(c => c.ToString()).Single(c => words.TranslateToMorse(c) == code));
        Assert.True(State.isTestPassed);
        Assert.Contains("Test: Right\nAd shown: video", console.ToString());
        Assert.Contains(Text("TestGame", "Code"), "abcdef".Select(c => words.TranslateToMorse(c.ToString())));
    }

    [Fact]
    public void NicknameAndLevelSurviveQuitUntilResetSave()
    {
        Play("SettingsMenu.SetNickname Ann");
        State.level = 2;
        // Quit and a new Load play a restart; the save comes back from the PlayerPrefs file.
        Engine.Quit();
        Program.Load();
        Assert.Equal("Ann", State.username);
        Assert.Equal(2, State.level);

        Play("UserInterface.ResetSave");
        Program.Load();
        Assert.Equal("Player", State.username);
        Assert.Equal(0, State.level);
    }

    [Fact]
    public void IconPreviewShowsAnImageForEachIcon()
    {
        IconPreview preview = Get<IconPreview>("IconPreview");
        Assert.Equal(preview.icons, preview.GetComponentsInChildren<Image>().Select(image => image.sprite));
    }
}
