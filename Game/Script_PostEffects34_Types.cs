// Color Correction
[System.Serializable]
public enum ColorCorrectionMode {
	Simple 							= 0,
	Advanced						= 1,
}

// HDR Bloom
[System.Serializable]
public enum HDRBloomMode {
	/// <summary>
	/// Auto is 0, so a field of this type that is never set defaults to Auto.
	/// </summary>
	Auto							= 0,
	On								= 1,
	Off								= 2,
}

/// <summary>
/// Explicit numbers fix the integer stored for each member when settings are serialized, so
/// reordering members keeps saved choices unchanged.
/// </summary>
[System.Serializable]
public enum BloomScreenBlendMode {
	Screen							= 0,
	Add								= 1,	
}

// Anamorphic Lens Flares
[System.Serializable]
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

[System.Serializable]
public enum TweakMode34 {
	Basic = 0,
	Complex = 1,
}

// Depth of Field
[System.Serializable]
public enum DofResolution {
	/// <summary>
	/// No member is 0, so an unassigned field of this type holds a value that matches none of these
	/// names.
	/// </summary>
	High							= 2,
	Medium							= 3,
	Low								= 4,
}

[System.Serializable]
public enum DofBlurriness {
	Low								= 1,
	High							= 2,
	VeryHigh						= 4,
}

[System.Serializable]
public enum BokehDestination {
	Background						= 1,
	Foreground						= 2,
	/// <summary>
	/// 3 equals Background plus Foreground, matching the combined name.
	/// </summary>
	BackgroundAndForeground			= 3,
}

[System.Serializable]
public enum Dof34QualitySetting {
	OnlyBackground					= 1,
	BackgroundAndForeground			= 2,
}

// NFAA AA
[System.Serializable]
public enum AAMode {
	FXAA2							= 0,
	FXAA3Console					= 1,
	FXAA1PresetA					= 2,
	FXAA1PresetB					= 3,
	NFAA							= 4,
	SSAA							= 5,
	DLAA							= 6,
}

// Sun Shafts
[System.Serializable]
public enum SunShaftsResolution  {
	Low								= 0, 
	Normal							= 1, 
	High							= 2, 
}

[System.Serializable]
public enum ShaftsScreenBlendMode {
	Screen							= 0,
	Add								= 1,
}

[System.Serializable]
public enum EdgeDetectMode {
	TriangleDepthNormals			= 0,
	RobertsCrossDepthNormals		= 1,
	SobelDepth						= 2,
	SobelDepthThin					= 3,
}

// Character controller movement types


[System.Serializable]
public enum MovementTransferOnJump {
	/// <summary>
	/// A field of this type that is never set defaults to None, the member numbered 0.
	/// </summary>
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
