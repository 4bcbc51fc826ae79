// The same helpers as Gardadex_Utils, under the name the menu and UI scripts use.
public abstract class DaltaLio : Gardadex_Utils
{
	// start-up hook called by MainLoop.Awake; nothing needs setting up yet
	public static void Initialise()
	{
	}
}
