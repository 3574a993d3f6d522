// Stand-in switch shared by every ad network stand-in: when NoFill is true no ad can be had.

public static class AdStandIn
{
	public static bool NoFill;
}
