/// <summary>
/// Mouse button indices as int constants, from left (0) through forward (4).
/// </summary>
public static class MouseCode
{
	public const int Left = 0;
	public const int Right = 1;
	public const int Middle = 2;
	public const int Back = 3;
	public const int Forward = 4;
}
