/// <summary>
/// Mainmenu is zero, so Level_1 through Level_5 take the values one to five.
/// </summary>
public enum LoadingScene
{
	Mainmenu,

	Level_1,
    Level_2,
    Level_3,
    Level_4,
    Level_5,
}
