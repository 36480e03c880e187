/// <summary>
/// Four weapon stats, then four matching upgrade entries in the same order.
/// </summary>
public enum WeaponAttribute
{
	Damage ,
	Capacity,
	CritRate,
	Zoom,
    UpgradeDamage,
    UpgreadeCapacity,
    UpgradeCritrate,
    UpgradeZoom,
}
