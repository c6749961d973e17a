/*
 * Tests the two local plug-ins after waking them through reflection, as the loader would, then
 * checks the moon-list row and terminal scroll that result and the Formatting helpers.
 */
using System.Reflection;
using GameNetcodeStuff;
using HarmonyLib;
using LocalMoonListFix;
using ShowMoonPriceLLL;
using StoreRotationConfig.Patches;
using Xunit;

public class PluginTests
{
    // Wakes a plug-in as the loader does once its dependencies are loaded.
    private static void Wake(object plugin) =>
        plugin.GetType().GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(plugin, null);

    [Fact]
    public void MoonListRowHasCompactedRiskSetApartFromPrice()
    {
        Wake(new Plugin());
        var moon = new SelectableLevel { PlanetName = "Vow", riskLevel = "<color=red>Unknown Risk</color>" };
        // "Unknown Risk" is cut to "Unknown~" and stays a space apart from "$550".
        Assert.EndsWith("$550 Unknown~", Terminal_Patch_Override.getFormattedLine(moon, 550));
    }

    /// <summary>
    /// The cases cover markup and whitespace runs being dropped, text past eight characters ending
    /// in a tilde, and null passing through.
    /// </summary>
    [Theory]
    [InlineData("<color=red> Low \t Risk </color>", "Low Risk")]
    [InlineData("Moderate", "Moderate")]
    [InlineData("Unknown Risk", "Unknown~")]
    [InlineData(null, null)]
    public void CompactRiskStripsMarkupAndCutsToEight(string risk, string expected) =>
        Assert.Equal(expected, Formatting.CompactRisk(risk));

    /// <summary>
    /// A value already as wide as the width still gets its space.
    /// </summary>
    [Theory]
    [InlineData("A", 3, "  A")]
    [InlineData("abc", 3, " abc")]
    public void SafePadLeftAlwaysLeavesALeadingSpace(string value, int width, string expected) =>
        Assert.Equal(expected, Formatting.SafePadLeft(value, width));

    [Fact]
    public void StoreScrollPatchIsAppliedOnceAndScrollsByLines()
    {
        Wake(new LocalStoreScrollFix.Plugin());
        // Waking twice must still leave a single transpiler.
        Wake(new LocalStoreScrollFix.Plugin());
        var original = AccessTools.Method(typeof(PlayerControllerB), "ScrollMouse_performed");
        Assert.Single(Harmony.GetPatchInfo(original).Transpilers);

        var player = new PlayerControllerB { terminalLines = 4 };
        player.ScrollMouse_performed(-1f);
        // With linesToScroll 1 and four lines, Divisor gives 4, so one notch lands at 1 - 1/4 =
        // 0.75 rather than the game's 1 - 1/3.
        Assert.Equal(1f - TerminalScrollMousePatch.linesToScroll / 4f, player.terminalScrollPosition, 5);
    }
}
