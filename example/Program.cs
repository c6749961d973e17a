using System;
using System.Reflection;
using BepInEx;
using GameNetcodeStuff;
using ShowMoonPriceLLL;

// The loader's part: create each plug-in and wake it, as once its dependencies are loaded.
foreach (BaseUnityPlugin plugin in new BaseUnityPlugin[] { new LocalMoonListFix.Plugin(), new LocalStoreScrollFix.Plugin() })
    plugin.GetType().GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);

// The game's part: a moon-list row for each "name;risk;price" argument.
foreach (string moon in args)
{
    string[] parts = moon.Split(';');
    Console.WriteLine(Terminal_Patch_Override.getFormattedLine(new SelectableLevel { PlanetName = parts[0], riskLevel = parts[1] }, int.Parse(parts[2])));
}

// Then a terminal holding those rows is scrolled down a notch at a time, from the top to the bottom.
var player = new PlayerControllerB { terminalLines = args.Length };
while (player.terminalScrollPosition > 0f)
{
    player.ScrollMouse_performed(-1f);
    Console.WriteLine($"scroll position: {player.terminalScrollPosition:0.###}");
}
