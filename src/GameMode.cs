/// <summary>
/// Play modes chosen in the menu.
/// </summary>
public enum GameMode
{
    challenge,
    free
}
