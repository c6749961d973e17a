// Plain stand-in for the game: the moon, with only what the plug-ins reach.
public class SelectableLevel
{
    public string PlanetName;
    public string riskLevel;
}
