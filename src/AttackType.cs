/// <summary>
/// Three attack kinds: a plain attack, then acid and bile.
/// </summary>
public enum AttackType
{
	Attack,
	Acid,
	Bile,
}
