/// <summary>
/// Five NPC states; Chase is zero, so it is the default value.
/// </summary>
public enum NPCState
{
    Chase,
    Attack,
    Hit,
    Dead,
    Idle,
}
