/// <summary>
/// Lists thirteen animation kinds, from attacks and eating to two death variants.
/// </summary>
public enum AnimType
{
    Attack,
    Bite,
    Crawl,
    Death,
    Death02,
    Eat,
    Eat_Intro,
    Eat_Outro,
    Hit,
    Idle,
    Run,
    StandUp,
    Walk,
}
