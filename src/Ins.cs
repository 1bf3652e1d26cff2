/// <summary>
/// Event ids, cast to int for LeanTween.dispatchEvent and its listeners.
/// </summary>
public static class Ins
{
    public enum EventID
    {
        GAME_READY = 1,
        COIN_UPDATED = 5
    }
}
