/// <summary>
/// Two play modes; HuntMode is zero, so it is the default value.
/// </summary>
public enum GameMode
{
 	HuntMode, 
	DefendMode,
}
