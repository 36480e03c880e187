/// <summary>
/// Five movement styles: walking, running, crawling, S_Type and Uneven.
/// </summary>
public enum MoveType
{
    Walk,
    Run,
    Crawl,
    S_Type,
    Uneven
}
