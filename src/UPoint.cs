/// <summary>
/// Pair of integer x and y values, set together by the constructor.
/// </summary>
public struct UPoint 
{
	public int x;
	public int y;

	public UPoint(int x, int y) {
		this.x = x;
		this.y = y;
	}
}
