/// <summary>
/// Two play modes: a time trial or free play.
/// </summary>
public enum GameMode
{
    time_trial,
    free
}
