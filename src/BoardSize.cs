/// <summary>
/// Board size options, small or big, stored in the game's data.
/// </summary>
public enum BoardSize
{
    small,
    big
}
