// The menu's screens. Cast to an int, a screen is its index in MenuController.menuScreens
// (the MenuScreens under the menu in hierarchy order: home, info, legal). None and MoreApps have no MenuScreen.
public enum ScreenId
{
	None = -1,
	HomeScreen = 0,
	InfoScreen = 1,
	LegalScreen = 2,
	MoreApps = 3
}
