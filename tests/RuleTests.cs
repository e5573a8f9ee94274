/*
 * Three tests of the rules the jobs rest on: the timing that makes a word space, AlphaBet's letter
 * lookup and the exp needed for a level.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Player
{
    [Fact]
    public void PauseOrHoldOverThreeSecondsIsAWordSpace()
    {
        Play("ClickerChatInput.Begin");
        Key(".");
        Play("up", "wait 4", "down");
        Assert.Equal("Ee ", Get<ChatInput>("ClickerChatInput").line);
        // A press held 4 s, over three seconds, adds a second space.
        Play("wait 4", "up");
        Assert.Equal("Ee  ", Get<ChatInput>("ClickerChatInput").line);
    }

    [Fact]
    public void AlphaBetTranslatesAnyCaseAndReportsAnUnknownCharacter()
    {
        AlphaBet alphaBet = Get<AlphaBet>("AlphaBet");
        Assert.Equal(12, alphaBet.translateLetter('A'));
        Assert.Equal(0, alphaBet.translateLetter('?'));
        Assert.Contains("Failed to translate", console.ToString());
        Assert.Equal("...---...", Get<ClickerGame>("ClickerGame").TranslateToMorse("sos"));
    }

    [Fact]
    public void LevelStaysAt99Point9Exp()
    {
        // Exp just under 100 gives no level after a frame.
        State.exp = 99.9f;
        Play("wait 0.1");
        Assert.Equal(0, State.level);
    }
}
