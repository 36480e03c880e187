/// <summary>
/// Seven NPC kinds, declared in alphabetical order from Cop to Skeleton.
/// </summary>
public enum NPCType
{
    Cop,
    GirlScout,
    Jill,
    Mortimer,
    Parasite,
    Pumpkinhulk,
    Skeleton,
}
