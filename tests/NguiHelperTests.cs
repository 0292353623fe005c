/*
 * xUnit tests that drive NGUI-style helper components through a simulated scene and check what
 * they produce. Each test creates its components with Make, advances time with Player.Frame or
 * Player.Run, and then asserts on widgets, transforms, colliders or captured console lines. The
 * constructor resets the scene, sets a 1000x500 screen and redirects Console output, and Dispose
 * restores the console and a 1024x768 screen.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// NGUI helpers, closeads, inventory.
public class NguiHelperTests : IDisposable
{
	/// <summary>
	/// Saved so Dispose can put the console back after output has captured it.
	/// </summary>
	readonly TextWriter stdout = Console.Out;
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset and redirect happen before each
	/// one.
	/// </summary>
	public NguiHelperTests()
	{
		TestScene.Reset();
		Screen.SetResolution(1000, 500, false);
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(stdout); Screen.SetResolution(1024, 768, false); }

	/// <summary>
	/// Makes a new GameObject named after the component type and returns the added component.
	/// </summary>
	static T Make<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

	[Fact]
	public void AnimatedSpriteCyclesAndAtlasSwitcherTogglesTheReplacements()
	{
		var sprite = Make<AnimatedSprite>();
		sprite.framerate = 10; sprite.spriteNamePrefix = "coin"; sprite.decimalPlaces = 2; sprite.lastIndex = 3;
		var ui = sprite.GetComponent<UISprite>();
		var names = "";
		// A name is appended only when it differs from the last one recorded, so names lists each
		// sprite change once rather than once per frame.
		for (int i = 0; i < 50; i++, Player.Frame()) if (!names.EndsWith(ui.spriteName)) names += " " + ui.spriteName;
		Assert.Equal(" coin01 coin02 coin03 coin01 coin02 coin03 coin01 coin02 coin03", names);

		var atlas = new AtlasSwitcher.Atlas { referenceAtlas = Make<UIAtlas>(), sdAtlas = Make<UIAtlas>(), hdAtlas = Make<UIAtlas>() };
		atlas.hdAtlas.spriteList.Add(new UIAtlas.Sprite { name = "car", inner = new Rect(0, 0, 64, 32) });
		var font = new AtlasSwitcher.Font { referenceFont = Make<UIFont>(), sdFont = Make<UIFont>(), hdFont = Make<UIFont>() };
		Make<AtlasSwitcher>().atlases = new[] { atlas };
		AtlasSwitcher.Instance.fonts = new[] { font };
		// The first Toggle switches to the hd set, where the 64-wide car sprite lives, and the
		// second switches back to sd.
		AtlasSwitcher.Instance.Toggle();
		Assert.Equal(64, atlas.referenceAtlas.GetSprite("car").inner.width);
		Assert.Same(font.hdFont, font.referenceFont.replacement);
		AtlasSwitcher.Instance.Toggle();
		Assert.Same(font.sdFont, font.referenceFont.replacement);
	}

	[Fact]
	public void ClipPanelTextLoaderSmartSliderAndRepeatButtonWorkTheirWidgets()
	{
		var clip = Make<UIPanel>().gameObject.AddComponent<EnableClipPanel>();
		clip.clipRange = new Vector4(0, 0, 300, 200);
		var loader = Make<TextLoader>();
		loader.text = new TextAsset("Made by\nthe team");
		var smart = Make<SmartSlider>();
		smart.slider = Make<UISlider>(); smart.valueLabel = Make<UILabel>(); smart.max = 200;
		var target = Make<Recorder>();
		var repeat = Make<NguiRepeatButton>();
		repeat.target = target.gameObject; repeat.functionName = "Hit";
		Player.Frame();
		var panel = clip.GetComponent<UIPanel>();
		Assert.Equal(UIDrawCall.Clipping.HardClip + " " + clip.clipRange, panel.clipping + " " + panel.clipRange);
		// The label takes the TextAsset text, and the collider is expected to be 8 by 2 for the
		// two lines.
		Assert.Equal("Made by\nthe team (8.0, 2.0, 0.0)", loader.GetComponent<UILabel>().text + " " + loader.GetComponent<BoxCollider>().size);
		smart.slider.sliderValue = 0.25f;
		var values = smart.valueLabel.text;
		smart.Value = 150;
		// A slider value of 0.25 with max 200 shows 50, and setting Value to 150 shows 150.
		Assert.Equal("50 150", values + " " + smart.valueLabel.text);
		repeat.SendMessage("OnPress", true); Player.Run(0.1f);
		repeat.SendMessage("OnPress", false); Player.Run(0.1f);
		// Holding for 0.1s and then running 0.1s after release is expected to deliver Hit five
		// times.
		Assert.Equal(5, target.got.Count);
	}

	[Fact]
	public void PlacementAndCollidersFollowRootScreenAndAlpha()
	{
		var root = Make<UIRoot>();
		root.automatic = false; root.manualHeight = 800;
		var placed = Make<SetPosition01>();
		placed.position = new Vector3(0.5f, 0.25f, 0);
		var sprite = Make<UISprite>();
		var box = sprite.gameObject.AddComponent<BoxCollider>();
		sprite.gameObject.AddComponent<TransparentCollider>().treshold = 0.5f;
		sprite.alpha = 0.2f;
		var panel = Make<WidthPreserver>();
		Player.Frame();
		// With manualHeight 800 on a 1000x500 screen, the width is 800*1000/500=1600, so (0.5,
		// 0.25) maps to (800, 200).
		Assert.Equal(new Vector3(800, 200, 0), placed.transform.localPosition);
		// Reflection reads the private items dictionary to check the value logged under "ngui
		// height".
		var watches = typeof(Watchtower).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Watchtower.Instance);
		Assert.Equal(800, ((IDictionary)watches)["ngui height"]);
		// An alpha of 0.2 is below the 0.5 threshold, so the collider is off; at 0.8 it comes back
		// on.
		Assert.False(box.enabled);
		Assert.Equal(3, panel.transform.localScale.y, 4);
		root.automatic = true; root.maximumHeight = 450;
		sprite.alpha = 0.8f;
		Screen.SetResolution(600, 900, false);
		Player.Frame();
		// The height is capped at maximumHeight 450 and the width becomes 450*600/900=300, giving
		// (150, 112.5).
		Assert.Equal(new Vector3(150, 112.5f, 0), placed.transform.localPosition);
		Assert.True(box.enabled);
		Assert.Equal(1, panel.transform.localScale.x, 4);
	}

	[Fact]
	public void AndroidButtonsLogCloseadsClosesAdsAndItemsAreEquipped()
	{
		foreach (var type in new[] { 0, 1, 2, 3 })
		{
			var button = Make<Android_btn>();
			button.btn_type = type;
			button.SendMessage("OnPress", true);
			button.SendMessage("OnClick");
		}
		Time.timeScale = 0;
		var ads = new GameObject("ShowAds");
		var close = Make<closeads>();
		close.SendMessage("OnPress", false);
		close.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(1, Time.timeScale);
		// Unity's bool conversion is false once ShowAds has been destroyed.
		Assert.False(ads);

		var db = Make<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 1, minItemLevel = 5, maxItemLevel = 5 });
		db.items.Add(new InvBaseItem { id = 2 });
		var equip = Make<EquipItems>();
		equip.itemIDs = new[] { 2, 9, 1 };
		Player.Frame();
		var said = new[] { "Gas", "Gas_done", "breaks", "Steering Left", "close ads", "AdmobAd: banner ad destroyed", "Warning: Can't resolve the item ID of 9" };
		// Where keeps only the expected lines, in output order, so this also checks the order of
		// the log.
		Assert.Equal(said, output.ToString().Split(Environment.NewLine).Where(said.Contains));
		var equipment = equip.GetComponent<InvEquipment>();
		// ID 9 is skipped with a warning, item 1 gets level 5 because its min and max are both 5,
		// and EquipItems then removes itself.
		Assert.Equal("2 1 5", string.Join(" ", equipment.equippedItems.Select(i => i.baseItem.id)) + " " + equipment.equippedItems[1].itemLevel);
		Assert.False(equipment.GetComponent<EquipItems>());
		equipment.equippedItems.Clear();
		var random = Make<EquipRandomItem>();
		random.equipment = equipment;
		for (int i = 0; i < 30; i++) random.SendMessage("OnClick");
		// Thirty clicks are expected to equip both database items, compared here as a sorted set.
		Assert.Equal(new[] { 1, 2 }, equipment.equippedItems.Select(i => i.baseItem.id).OrderBy(id => id));
	}
}
