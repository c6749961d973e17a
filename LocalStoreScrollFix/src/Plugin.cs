/*
 * At startup, finds another plugin's scroll transpiler and the player's mouse-scroll handler by
 * name through reflection, then registers the transpiler on that handler with Harmony. If either
 * method can't be resolved, it logs a warning and patches nothing. If the transpiler is already
 * attached, it stops without adding a duplicate. Any exception is logged as an error.
 */
using System;
using System.Reflection;
using BepInEx;
using HarmonyLib;

namespace LocalStoreScrollFix
{
    // Activates a packaged but unapplied StoreRotationConfig scroll patch.
    [BepInPlugin("local.storescroll.activationfix", "Store Scroll Activation Fix", "1.0.0")]
    [BepInDependency("dalrovan.StoreRotationConfig")]
    public sealed class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// The dependency attribute makes BepInEx load the other plugin first, so its type can be
        /// resolved here.
        /// </summary>
        private void Awake()
        {
            try
            {
                Type scrollType = AccessTools.TypeByName("StoreRotationConfig.Patches.TerminalScrollMousePatch");
                Type playerType = AccessTools.TypeByName("GameNetcodeStuff.PlayerControllerB");
                MethodInfo transpiler = scrollType == null ? null : AccessTools.Method(scrollType, "ScrollMousePerformed_Transpiler");
                MethodInfo original = playerType == null ? null : AccessTools.Method(playerType, "ScrollMouse_performed");
                if (transpiler == null || original == null)
                {
                    Logger.LogWarning("Expected StoreRotationConfig scroll patch was not found; no changes applied.");
                    return;
                }
                // GetPatchInfo returns null when the method has never been patched, so the loop is
                // guarded.
                Patches patches = Harmony.GetPatchInfo(original);
                if (patches != null)
                    foreach (Patch existing in patches.Transpilers)
                        if (existing.PatchMethod == transpiler)
                        {
                            Logger.LogInfo("StoreRotationConfig scrolling is already registered; no duplicate added.");
                            return;
                        }
                // Without the earlier check, a second registration would run the transpiler twice
                // over the same IL.
                new Harmony("local.storescroll.activationfix").Patch(original, transpiler: new HarmonyMethod(transpiler));
                Logger.LogInfo("Activated StoreRotationConfig's missing scroll patch. Uses its relativeScroll and linesToScroll settings.");
            }
            catch (Exception error)
            {
                Logger.LogError("Unable to activate StoreRotationConfig scrolling: " + error);
            }
        }
    }
}
