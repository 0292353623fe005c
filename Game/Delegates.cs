/// <summary>
/// Obsolete callback delegate types taking nothing, an int or a string; each points to its
/// System.Action equivalent.
/// </summary>
public static class Delegates
{
	[System.Obsolete( "Use System.Action instead" )]
	public delegate void Void();

	[System.Obsolete( "Use System.Action<int> instead" )]
	public delegate void Int( int i );

	[System.Obsolete( "Use System.Action<string> instead" )]
	public delegate void String( string s );
}
