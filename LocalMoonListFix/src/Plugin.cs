using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using BepInEx;
using HarmonyLib;

namespace LocalMoonListFix;

// Adds only robust formatting behavior on top of the compatible layout mod.
[BepInPlugin("local.showmoonprice.formattingfix", "ShowMoonPrice Formatting Fix", "1.0.0")]
[BepInDependency("ShowMoonPriceLLL")]
public sealed class Plugin : BaseUnityPlugin
{
    private void Awake()
    {
        var target = AccessTools.TypeByName("ShowMoonPriceLLL.Terminal_Patch_Override");
        var method = target is null ? null : AccessTools.Method(target, "getFormattedLine");
        // This is null when either the type or the method is absent.
        if (method is null)
        {
            Logger.LogError("ShowMoonPriceLLL formatter was not found; no patch applied.");
            return;
        }

        new Harmony("local.showmoonprice.formattingfix")
            .Patch(method, transpiler: new HarmonyMethod(typeof(Plugin), nameof(Transpile)));
        Logger.LogInfo("Applied safe risk-label and spacing handling to ShowMoonPriceLLL.");
    }

    // Leaves all existing rows/headers untouched; replaces the padding operation and compacts risk labels.
    public static IEnumerable<CodeInstruction> Transpile(IEnumerable<CodeInstruction> instructions)
    {
        var padLeft = typeof(string).GetMethod("PadLeft", new[] { typeof(int) });
        foreach (var il in instructions)
        {
            // PadLeft(int) is an instance call taking the string and the width off the stack, and
            // SafePadLeft(string, int) takes the same two values, so swapping in a static call
            // keeps the stack balanced. Only the single-int overload is matched.
            if (il.Calls(padLeft))
            { il.opcode = OpCodes.Call; il.operand = AccessTools.Method(typeof(Formatting), nameof(Formatting.SafePadLeft)); }
            // The call comes after the ldfld, so it takes the loaded riskLevel and pushes the
            // compacted one. This affects every read of that field in the method, not only reads
            // before PadLeft.
            yield return il;
            // ShowMoonPriceLLL may do moon.riskLevel.PadLeft(N). Normalize that call argument directly.
            if (il.opcode == OpCodes.Ldfld && il.operand is FieldInfo f && f.Name == "riskLevel" && f.FieldType == typeof(string))
                yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(Formatting), nameof(Formatting.CompactRisk)));
        }
    }
}

// Small public API used by the transpiler.
public static class Formatting
{
    public static string CompactRisk(string risk)
    {
        if (risk is null) return null;
        // Remove embedded colour markup before PadLeft; it did not influence visible width.
        var text = Regex.Replace(risk, "<[^>]*>", "");
        // Collapses the runs of whitespace left where tags were removed.
        text = Regex.Replace(text, "\\s+", " ").Trim();
        // The result is at most 8 characters, e.g. "Unknown Risk" becomes "Unknown~".
        return text.Length <= 8 ? text : text.Substring(0, 7) + "~";
    }
    // Long labels are displayed fully; the original row still receives a trailing space.
    public static string SafePadLeft(string value, int width) =>
        value.PadLeft(Math.Max(value.Length + 1, width));
}
