/// <summary>
/// Seven base weapons, then gold versions in the same order, each seven higher.
/// </summary>
public enum WeaponType
{
    M1911,
    Shotgun,
    MP5,
    AK47,
    M4,
    Sniper_1,
    Sniper_2,
    M1911_gold,
    Shotgun_gold,
    MP5_gold,
    AK47_gold,
    M4_gold,
    Sniper_1_gold,
    Sniper_2_gold,
}
