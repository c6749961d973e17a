// Stand-in for the StoreRotationConfig mod's terminal scroll patch, which is not served here.
// Like the mod, it ships the transpiler and applies it nowhere.
using System.Collections.Generic;
using System.Reflection.Emit;
using GameNetcodeStuff;
using HarmonyLib;

namespace StoreRotationConfig.Patches;

public static class TerminalScrollMousePatch
{
    public static bool relativeScroll = true;
    public static int linesToScroll = 1;

    // Swaps the game's fixed divisor 3 for Divisor(this), so a notch moves linesToScroll lines.
    public static IEnumerable<CodeInstruction> ScrollMousePerformed_Transpiler(IEnumerable<CodeInstruction> instructions)
    {
        foreach (var il in instructions)
        {
            if (il.opcode == OpCodes.Ldc_R4 && (float)il.operand == 3f)
            {
                il.opcode = OpCodes.Ldarg_0; il.operand = null;
                yield return il;
                yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(TerminalScrollMousePatch), nameof(Divisor)));
            }
            else yield return il;
        }
    }

    public static float Divisor(PlayerControllerB player) =>
        relativeScroll ? (float)player.terminalLines / linesToScroll : 3f;
}
