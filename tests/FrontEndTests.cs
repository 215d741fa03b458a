/*
 * Runs Program.Main as a session: commands go in through a redirected Console.In and the output is
 * cut into screens at each '['. Screen 0 is printed before input, and every accepted command adds
 * one; ad and unknown lines fall into the screen before them. PlayerPrefs.txt is rewritten before
 * each test for PlayerLoop.Start to read, and parallel runs are off because tests share the
 * console, that file and static engine state.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example as its users do: typed commands in, one printed screen per command out.
public abstract class Session
{
    /// <summary>
    /// Play, then 5.1 s or 255 frames of loading: screen 1 is Loading and screen 2 the level
    /// selector.
    /// </summary>
    protected const string ToSelector = "click Play\nwait 5.1\n";

    protected Session(string prefs = "")
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
    }

    protected static string[] Play(string commands, params string[] args)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString().Split('[', StringSplitOptions.RemoveEmptyEntries);
    }
}

public class MenuTests : Session
{
    [Fact]
    public void SoundButtonFlipsTheSavedSettingAndPlayOpensLoading()
    {
        var first = Play("click Sound\n");
        Assert.Contains("Sound: sprite SoundOn", first[0]);
        Assert.Contains("Sound: sprite SoundOff", first[1]);
        // Prefs print from memory; the second run starting on SoundOff shows the first also saved
        // the setting to the file.
        Assert.Contains("Sound=0", first[1]);

        var second = Play("click Sound\nclick Play\n");
        Assert.Contains("Sound: sprite SoundOff", second[0]);
        Assert.Contains("Sound: sprite SoundOn", second[1]);
        Assert.Contains("Sound=1", second[1]);
        Assert.StartsWith("Loading]", second[2]);
    }

    [Fact]
    public void SoundHandlerSetsTheVolumeFromTheSetting()
    {
        File.WriteAllText("PlayerPrefs.txt", "Sound=0");
        var screens = Play("click Sound\nclick Play\n");
        Assert.Contains("volume: 0", screens[0]);
        Assert.Contains("volume: 1", screens[2]);
    }
}

public class LoadingTests : Session
{
    [Fact]
    public void WithAnAdUnitTheAdIsShownOnceAndTheSelectorOpensAfterFiveSeconds()
    {
        // Clicking Play gives screen 1; 245 frames later Loading still shows and 10 frames after
        // that the selector does, so the switch falls between 4.9 and 5.1 s.
        var screens = Play("click Play\nwait 4.9\nwait 0.2\n", "--ad", "unit-1");
        Assert.Single(screens, s => s.Contains("Interstitial ad unit-1 shown"));
        Assert.StartsWith("Loading]", screens[2]);
        Assert.StartsWith("LevelSelector]", screens[3]);
    }

    [Fact]
    public void WithoutAnAdUnitNoAdIsMadeAndTheSelectorStillOpens()
    {
        var screens = Play(ToSelector);
        Assert.DoesNotContain(screens, s => s.Contains("Interstitial"));
        Assert.StartsWith("LevelSelector]", screens[2]);
    }
}

public class LevelSelectorTests : Session
{
    public LevelSelectorTests() : base("MaxLevel=2") { }

    [Fact]
    public void PrevAndNextStayWithinTheUnlockedLevels()
    {
        // Screens 3 to 6 follow the four clicks; the second Next is clicked while hidden, which
        // Program accepts, and the level stays at 2.
        var screens = Play(ToSelector + "click Next\nclick Next\nclick Prev\nclick Prev\nclick Start\n");
        Assert.Contains("LevelText: \"1\"", screens[2]);
        Assert.Contains("Prev: hidden", screens[2]);
        Assert.Contains("LevelText: \"2\"", screens[4]);
        Assert.Contains("Next: hidden", screens[4]);
        Assert.Contains("Prev: shown", screens[4]);
        Assert.Contains("LevelText: \"1\"", screens[6]);
        Assert.Contains("Next: shown", screens[6]);
        Assert.StartsWith("Level1]", screens[7]);
        Assert.Contains("CurrentLevel=1 LevelCount=3 LevelName=Level1", screens[7]);
    }

    [Fact]
    public void HeldAxisStepsOncePerCooldownAndReturnStartsTheLevel()
    {
        File.WriteAllText("PlayerPrefs.txt", "MaxLevel=3");
        // One step on the axis frame, none in the next 10 frames, one within the 10 after: the
        // cooldown is over 0.2 s and at most about 0.4 s.
        var screens = Play(ToSelector + "axis Horizontal 1\nwait 0.2\nwait 0.2\nkey Return\n");
        Assert.Contains("LevelText: \"2\"", screens[3]);
        Assert.Contains("LevelText: \"2\"", screens[4]);
        Assert.Contains("LevelText: \"3\"", screens[5]);
        Assert.StartsWith("Level3]", screens[6]);
        Assert.Contains("CurrentLevel=3 LevelCount=3 LevelName=Level3", screens[6]);
    }

    [Fact]
    public void EscapeQuits()
    {
        var screens = Play(ToSelector + "key Escape\nclick Next\n");
        // Escape ends the input loop, so click Next is never read and "quit" follows the fourth
        // screen.
        Assert.Equal(4, screens.Length);
        Assert.EndsWith("quit\n", screens[3]);
    }

    [Fact]
    public void UnknownCommandsAndButtonsChangeNothing()
    {
        var screens = Play("click Next\nfly\n");
        Assert.Single(screens);
        // Neither line runs a frame, so both unknown lines land after the menu's first screen.
        Assert.Contains("unknown: click Next\nunknown: fly", screens[0]);
    }
}
