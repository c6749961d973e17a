// Plain stand-in for the game: the moon and the player, with only what the plug-ins reach.
using System;

public class SelectableLevel
{
    public string PlanetName;
    public string riskLevel;
}

namespace GameNetcodeStuff
{
    public class PlayerControllerB
    {
        // 1 at the top of the terminal's text, 0 at the bottom.
        public float terminalScrollPosition = 1f;
        public int terminalLines;

        // The game's own step: a third of the text a notch, whatever its length.
        public void ScrollMouse_performed(float scroll) =>
            terminalScrollPosition = Math.Clamp(terminalScrollPosition + scroll / 3f, 0f, 1f);
    }
}
