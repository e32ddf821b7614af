/// <summary>
/// Four difficulty levels, declared from very_easy up to hard.
/// </summary>
public enum Difficulty
{
    very_easy,
    easy,
    medium,
    hard
}
