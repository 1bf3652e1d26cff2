/// <summary>
/// Holds the running round's countdown, match, score and level, shared through GameManager.ins.
/// </summary>
public class GameData
{
    public float countdown;
    public int match;
    public int score;
    public int level;
}
