/// <summary>
/// Keys for sixteen stored values: money, item counts, settings, progress and weapon data.
/// </summary>
public enum DataType
{
	Money,
	HealNumber,
	GrenadeNumber,
	ShieldNumber,
	Music,
	SoundEffect,
    Sensitivity,
	GameMode,
	MaxLevel,
	CurrentLevel,
	WeaponMaxSort,
	HaveWeapon,
	EquipeMainWeapon,
	EquipeSubWeapon,
	WeaponLevel,
	WeaponValue,
}
