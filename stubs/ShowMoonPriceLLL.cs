// Stand-in for the ShowMoonPriceLLL mod's moon-list row formatter, which is not served here.
namespace ShowMoonPriceLLL;

public static class Terminal_Patch_Override
{
    public static string getFormattedLine(SelectableLevel moon, int price) =>
        "* " + moon.PlanetName.PadRight(10) + ("$" + price).PadLeft(6) + moon.riskLevel.PadLeft(6);
}
