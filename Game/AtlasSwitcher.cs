/*
 * Switches every listed NGUI reference atlas and font between its SD and HD replacement, flipping
 * the shared hd flag on each Toggle call.
 */
using System;
using UnityEngine;

public class AtlasSwitcher : ManlySingleton<AtlasSwitcher>
{
    public bool hd;

	[Serializable]
	public class Font
	{
		public UIFont referenceFont;
		public UIFont sdFont;
		public UIFont hdFont;
	}
	[Serializable]
	public class Atlas
	{
		public UIAtlas referenceAtlas;
		public UIAtlas sdAtlas;
		public UIAtlas hdAtlas;
	}

	public Atlas[] atlases;
	public Font[] fonts;

	public void Toggle()
	{
	    hd = !hd;
	    foreach (var atlas in atlases)
	    {
            // Widgets bound to a reference atlas draw through its replacement, so they change
            // without being re-pointed.
            atlas.referenceAtlas.replacement = hd ? atlas.hdAtlas : atlas.sdAtlas; 
	    }
        foreach (var font in fonts)
        {
            font.referenceFont.replacement = hd ? font.hdFont : font.sdFont;
        }
	}
}
