using System;
using System.Reflection;
using BepInEx;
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

