using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// PLAN job 20: the project's small NGUI helpers, closeads and the inventory examples.
public class NguiHelperTests : System.IDisposable
{
	readonly List<string> logs = new List<string>();

	public NguiHelperTests()
	{
		TestScene.Reset();
		Screen.SetResolution(1000, 500, false);
		Application.RegisterLogCallback((text, stack, type) => logs.Add(text));
	}

	public void Dispose()
	{
		Application.RegisterLogCallback(null);
		Screen.SetResolution(1024, 768, false);
	}

	static T Make<T>(string name = "object") where T : Component { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void AnimatedSpriteCyclesItsSpriteNamesAtItsFrameRate()
	{
		var animated = Make<AnimatedSprite>();
		animated.framerate = 10; animated.spriteNamePrefix = "coin"; animated.decimalPlaces = 2;
		animated.firstIndex = 0; animated.lastIndex = 3;
		var names = new List<string>();
		for (int i = 0; i < 50; i++)
		{
			Player.Frame();
			var name = animated.GetComponent<UISprite>().spriteName;
			if (names.LastOrDefault() != name) names.Add(name);
		}
		Assert.Equal(new[] { "", "coin01", "coin02", "coin03", "coin01", "coin02", "coin03" }, names.Take(7));
	}

	[Fact]
	public void AtlasSwitcherTogglesTheReplacements()
	{
		var reference = Make<UIAtlas>(); var sd = Make<UIAtlas>(); var hd = Make<UIAtlas>();
		hd.spriteList.Add(new UIAtlas.Sprite { name = "car", inner = new Rect(0, 0, 64, 32) });
		var font = Make<UIFont>(); var sdFont = Make<UIFont>(); var hdFont = Make<UIFont>();
		var switcher = Make<AtlasSwitcher>();
		switcher.atlases = new[] { new AtlasSwitcher.Atlas { referenceAtlas = reference, sdAtlas = sd, hdAtlas = hd } };
		switcher.fonts = new[] { new AtlasSwitcher.Font { referenceFont = font, sdFont = sdFont, hdFont = hdFont } };
		AtlasSwitcher.Instance.Toggle();
		Assert.Equal(64, reference.GetSprite("car").inner.width);
		Assert.Same(hdFont, font.replacement);
		AtlasSwitcher.Instance.Toggle();
		Assert.Same(sd, reference.replacement);
		Assert.Same(sdFont, font.replacement);
		Assert.Null(reference.GetSprite("car"));
	}

	[Fact]
	public void EnableClipPanelAndTextLoaderSetUpTheirWidgetsAtStart()
	{
		var clip = Make<UIPanel>().gameObject.AddComponent<EnableClipPanel>();
		clip.clipRange = new Vector4(0, 0, 300, 200);
		var loader = Make<TextLoader>();
		loader.text = new TextAsset("Made by\nthe team");
		Player.Frame();
		Assert.Equal(UIDrawCall.Clipping.HardClip, clip.GetComponent<UIPanel>().clipping);
		Assert.Equal(new Vector4(0, 0, 300, 200), clip.GetComponent<UIPanel>().clipRange);
		Assert.Equal("Made by\nthe team", loader.GetComponent<UILabel>().text);
		Assert.Equal(new Vector3(8, 2, 0), loader.GetComponent<BoxCollider>().size);
	}

	[Fact]
	public void NguiRepeatButtonSendsItsMessageEveryFrameWhilePressed()
	{
		var target = Make<Recorder>();
		var button = Make<NguiRepeatButton>();
		button.target = target.gameObject; button.functionName = "Hit";
		Player.Frame();
		button.SendMessage("OnPress", true);
		Player.Run(0.1f);
		button.SendMessage("OnPress", false);
		Player.Run(0.1f);
		Assert.Equal(5, target.got.Count);
	}

	[Fact]
	public void SmartSliderLabelFollowsTheSlider()
	{
		var smart = Make<SmartSlider>();
		smart.slider = Make<UISlider>(); smart.valueLabel = Make<UILabel>(); smart.max = 200;
		Player.Frame();
		smart.slider.sliderValue = 0.25f;
		Assert.Equal("50", smart.valueLabel.text);
		smart.Value = 150;
		Assert.Equal(0.75f, smart.slider.sliderValue);
		Assert.Equal("150", smart.valueLabel.text);
	}

	[Fact]
	public void SetPosition01PlacesByTheRootsHeightAndWatchesIt()
	{
		var root = Make<UIRoot>();
		root.automatic = false; root.manualHeight = 800;
		var placed = Make<SetPosition01>();
		placed.position = new Vector3(0.5f, 0.25f, 0);
		Player.Frame();
		Assert.Equal(new Vector3(800, 200, 0), placed.transform.localPosition);
		var watches = (IDictionary)typeof(Watchtower).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Watchtower.Instance);
		Assert.Equal(1600f, watches["manual width"]);
		Assert.Equal(800, watches["ngui height"]);
		root.automatic = true; root.minimumHeight = 300; root.maximumHeight = 400;
		Player.Frame();
		Assert.Equal(new Vector3(400, 100, 0), placed.transform.localPosition);
	}

	[Fact]
	public void TransparentColliderAndWidthPreserverFollowAlphaAndAspect()
	{
		var sprite = Make<UISprite>();
		var box = sprite.gameObject.AddComponent<BoxCollider>();
		sprite.gameObject.AddComponent<TransparentCollider>().treshold = 0.5f;
		var panel = Make<WidthPreserver>();
		sprite.alpha = 0.2f;
		Player.Frame();
		Assert.False(box.enabled);
		Assert.Equal(3, panel.transform.localScale.y, 4);
		sprite.alpha = 0.8f;
		Screen.SetResolution(600, 900, false);
		Player.Frame();
		Assert.True(box.enabled);
		Assert.Equal(1, panel.transform.localScale.x, 4);
	}

	[Fact]
	public void AndroidButtonsAndCloseadsLogAndCloseTheAds()
	{
		var buttons = new[] { 0, 1, 2, 3 }.Select(type => { var b = Make<Android_btn>(); b.btn_type = type; return b; }).ToList();
		foreach (var b in buttons) { b.SendMessage("OnPress", true); b.SendMessage("OnClick"); }
		Assert.Equal(new[] { "Gas", "Gas_done", "breaks", "Steering Left" }, logs);
		logs.Clear();
		Time.timeScale = 0;
		var ads = new GameObject("ShowAds");
		var close = Make<closeads>();
		close.SendMessage("OnPress", false);
		Assert.Equal(0, Time.timeScale);
		close.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "close ads", "AdmobAd: banner ad destroyed" }, logs);
		Assert.False(ads);
	}

	[Fact]
	public void EquipItemsAndEquipRandomItemEquipFromTheDatabase()
	{
		var db = Make<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 1, minItemLevel = 5, maxItemLevel = 5 });
		db.items.Add(new InvBaseItem { id = 2, minItemLevel = 1, maxItemLevel = 2 });
		var equip = Make<EquipItems>("hero");
		equip.itemIDs = new[] { 2, 9, 1 };
		Player.Frame();
		var equipment = equip.GetComponent<InvEquipment>();
		Assert.Equal(new[] { 2, 1 }, equipment.equippedItems.Select(i => i.baseItem.id));
		Assert.Equal(5, equipment.equippedItems[1].itemLevel);
		Assert.Contains("Can't resolve the item ID of 9", logs);
		Assert.False(equipment.GetComponent<EquipItems>());

		equipment.equippedItems.Clear();
		var random = Make<EquipRandomItem>();
		random.equipment = equipment;
		for (int i = 0; i < 30; i++) random.SendMessage("OnClick");
		Assert.Equal(new[] { 1, 2 }, equipment.equippedItems.Select(i => i.baseItem.id).OrderBy(id => id));
		Assert.All(equipment.equippedItems, i => Assert.InRange(i.itemLevel, i.baseItem.minItemLevel, i.baseItem.maxItemLevel));
	}
}
