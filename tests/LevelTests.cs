/*
 * Drives a session into Level1 and checks its screens: after ToLevel, screen 3 is the level's
 * first, and each later command adds one. Number reads values out of a screen's text so driving,
 * needles and angles compare as numbers; the other checks look for printed lines and saved prefs.
 */
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class LevelTests : Session
{
    private const string ToLevel = ToSelector + "click Start\n";

    private static float Number(string screen, string pattern)
    {
        // Takes the first match of the pattern, a space and a signed decimal; the pattern is a
        // regex, so callers escape parentheses.
        return float.Parse(Regex.Match(screen, pattern + @" (-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void DrivingBrakingAndTheHandbrakeAfterGameOver()
    {
        var screens = Play(ToLevel + "axis Vertical 1\nwait 1\naxis Horizontal 1\naxis Vertical -1\nhit\nwait 2\n");
        Assert.True(Number(screens[5], "speed") > 0);
        Assert.True(Number(screens[5], "revs") > 0);
        Assert.Contains("BreakLights: hidden", screens[5]);
        Assert.Equal(30, Number(screens[6], "steer"));
        Assert.Contains("BreakLights: shown", screens[7]);
        Assert.Contains("BreakLights: hidden", screens[8]);
        Assert.Contains("speed 0, revs 0, steer 0", screens[9]);
        Assert.Contains("BreakLights: hidden", screens[9]);
    }

    [Fact]
    public void CamerasFollowTheModeAndTheirLimits()
    {
        var third = Play(ToLevel);
        Assert.Contains("FPSCamera: hidden\n  TPSCamera: shown", third[3]);

        // Mouse axes keep their value until set to 0, and the expected angles are printed wrapped
        // into 0..360.
        var first = Play(ToLevel + "axis Mouse Y -100\naxis Mouse Y 0\naxis Mouse X 45\naxis Mouse X 0\naxis Mouse X 45\n", "--fps");
        Assert.Contains("TPSCamera: hidden", first[3]);
        Assert.Contains("FPSCamera: rotation (90, 0, 0)", first[4]);
        Assert.Contains("FPSCamera: rotation (67.5, 45, 0)", first[7]);
        Assert.Contains("FPSCamera: rotation (0, 90, 0)", first[8]);

        // The head command sets raw angles, so (67.5, 45, 30) and (0, 90, 0) are what the level's
        // scripts leave after one frame.
        var vr = Play(ToLevel + "head 100 45 30\nhead 0 120 0\n", "--vr");
        Assert.Contains("FPSCamera: shown\n  TPSCamera: shown", vr[3]);
        Assert.Contains("VRHead: rotation (67.5, 45, 30)", vr[4]);
        Assert.Contains("VRHead: rotation (0, 90, 0)", vr[5]);

        // The 300 after --vr becomes the head's resting yaw.
        var turned = Play(ToLevel + "head 0 10 0\n", "--vr", "300");
        Assert.Contains("VRHead: rotation (0, 10, 0)", turned[4]);
    }

    [Fact]
    public void NeedlesTurnByOffsetLessValueTimesCoefficient()
    {
        var screen = Play(ToLevel + "axis Vertical 1\nwait 1\n")[5];
        // Tolerance 1 absorbs the two-decimal rounding of printed values; rest 120 and coefficient
        // 1 come from BuildLevel.
        Assert.Equal(120 - Number(screen, "speed"), Number(screen, @"SpeedNeedle: rotation \(0, 0,"), 1f);
        Assert.Equal(180 - 180 * Number(screen, "revs"), Number(screen, @"RevNeedle: rotation \(0, 0,"), 1f);
    }

    [Fact]
    public void SteeringWheelFollowsTheSteerAngle()
    {
        var screens = Play(ToLevel + "axis Horizontal 0.5\naxis Horizontal -1\n");
        // Axis 0.5 is expected to show time 1 of the 2-long Right clip, and full left time 2 of
        // Left.
        Assert.Contains("playing Right at 1", screens[4]);
        Assert.Contains("playing Left at 2", screens[5]);
    }

    [Fact]
    public void ParkingCompletesTheLevelAndUnlocksTheNext()
    {
        var screens = Play(ToLevel + "enter Front\nexit Front\nenter Back\nenter Front\nwait 5\nclick Next\n");
        Assert.Contains("LevelMsg: \"\"", screens[6]);
        Assert.Contains("LevelMsg: \"Level Completed!\"", screens[7]);
        Assert.Contains("MaxLevel=2", screens[7]);
        Assert.StartsWith("LevelSelector]", screens[8]);
        Assert.Contains("LevelText: \"2\"", screens[9]);

        // The prefs file from the first run is read again, and replaying Level1 must leave
        // MaxLevel at 2.
        var replay = Play(ToLevel + "enter Front\nenter Back\n");
        Assert.Contains("Level Completed!", replay[5]);
        Assert.Contains("MaxLevel=2", replay[5]);

        File.WriteAllText("PlayerPrefs.txt", "MaxLevel=3");
        var last = Play(ToSelector + "click Next\nclick Next\nclick Start\nenter Front\nenter Back\n");
        Assert.Contains("Level Completed!", last[7]);
        Assert.Contains("MaxLevel=3", last[7]);
    }

    [Fact]
    public void CrashEndsTheRoundOnce()
    {
        var screens = Play(ToLevel + "hit\nhit\nenter Front\nenter Back\nwait 5\n");
        Assert.Contains("LevelMsg: \"Car crashed!\"", screens[4]);
        // Regex is case-sensitive, so only the played Crash clip matches, not "Car crashed!": two
        // hits play the sound once.
        Assert.Single(Regex.Matches(screens[5], "Crash"));
        Assert.Contains("LevelMsg: \"Car crashed!\"", screens[7]);
        Assert.DoesNotContain("MaxLevel", screens[7]);
        Assert.StartsWith("LevelSelector]", screens[8]);
    }
}
