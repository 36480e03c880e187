/// <summary>
/// Two ways a mission can end: completed or failed.
/// </summary>
public enum EndType
{
	MissionComplete,
	MissionFail,
}
