/// <summary>
/// Four game themes: aztec, china, egypt and greek.
/// </summary>
public enum GameType
{
    aztec,
    china,
    egypt,
    greek
}
