/// <summary>
/// Three item kinds, supplies, grenades and shields, numbered zero to two.
/// </summary>
public enum ItemType
{
	Supplies,
	Grenade, 
	Shield,
}
