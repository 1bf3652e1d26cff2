/// <summary>
/// One board cell: its column and row, the emoji it shows, and whether it is active. A cell with no
/// emoji counts as empty.
/// </summary>
public class Tile
{
    public int x;
    public int y;
    public Emoji emoji;
    public float eulerAngleZ;
    public bool active;

    public Tile(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public bool IsEmpty
    {
        get { return emoji == null; }
    }
}
