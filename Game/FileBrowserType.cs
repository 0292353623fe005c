#region Using Directives

using UnityEngine;

#endregion

/// <summary>
/// Represents File or Directory
/// </summary>
public enum FileBrowserType
{
	File,
	Directory
}
