using System.Linq;
using UnityEngine;
using Xunit;

// PLAN job 18: the shop, its item widgets, buying, activation groups and what PlayerPrefs keep.
public class ShopTests
{
	readonly UIAtlas atlas;

	public ShopTests()
	{
		TestScene.Reset();
		new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>();
		ViewTests.MessageBoxView();
		atlas = new GameObject("atlas").AddComponent<UIAtlas>();
		foreach (var name in new[] { "engine", "nitro", "red", "blue" })
			atlas.spriteList.Add(new UIAtlas.Sprite { name = name, inner = new Rect(0, 0, 40, 20) });
	}

	static T Part<T>(string name, Transform parent) where T : Component
	{
		var part = new GameObject(name).AddComponent<T>();
		part.transform.parent = parent;
		return part;
	}

	ShopItemWidget Widget(string name, bool activate)
	{
		var w = new GameObject(name).AddComponent<ShopItemWidget>();
		var t = w.transform;
		w.image = Part<UISprite>("image", t);
		w.image.atlas = atlas;
		w.nameLabel = Part<UILabel>("name", t); w.desc = Part<UILabel>("desc", t);
		w.cost = Part<UILabel>("cost", t); w.levelLabel = Part<UILabel>("level", t);
		w.slider = Part<UISlider>("slider", t);
		if (activate) w.activateButton = ViewTests.Button("activate", t);
		return w;
	}

	static Shop.Item Paint(string name, int cost, int level)
	{
		return new Shop.Item { name = name, symbol = name.ToLower(), spriteName = name.ToLower(), type = ShopItemType.UnlockAndActivate,
			cost = cost, level = level, itemActive = level > 0, activationGroup = "paint", description = "" };
	}

	Shop BuildShop()
	{
		var shop = ViewTests.View<View>("Shop", true).gameObject.AddComponent<Shop>();
		var t = shop.transform;
		var category = ViewTests.Button("category");
		category.label = category.GetComponentInChildren<UILabel>();
		shop.categoryButtonPrefab = category;
		shop.shopItemPrefab = Widget("item", true);
		Player.MakePrefab(category.gameObject);
		Player.MakePrefab(shop.shopItemPrefab.gameObject);
		shop.categoryContainer = new GameObject("categories").transform;
		shop.itemContainer = new GameObject("items").transform;
		shop.itemScroll = Part<UIScrollBar>("item scroll", t); shop.categoryScroll = Part<UIScrollBar>("category scroll", t);
		shop.itemPanel = Part<UIDraggablePanel>("item panel", t); shop.categoryPanel = Part<UIDraggablePanel>("category panel", t);
		shop.nextLevelPresenter = Widget("presenter", false);
		shop.nextLevelPresenter.gameObject.AddComponent<View>();
		shop.buyButton = ViewTests.Button("buy", shop.nextLevelPresenter.transform);
		shop.closeButton = ViewTests.Button("close", t);
		shop.creditsLabel = Part<UILabel>("credits", t);
		shop.categories.Add(new Shop.Category { name = "Cars", items = {
			new Shop.Item { name = "Engine", symbol = "engine", spriteName = "engine", description = "Faster", levels = {
				new Shop.Level { name = " I", cost = 100, description = " +10" }, new Shop.Level { name = " II", cost = 300, description = " +20" } } },
			new Shop.Item { name = "Nitro", symbol = "nitro", spriteName = "nitro", description = "Boost", type = ShopItemType.Consumable, cost = 50 } } });
		shop.categories.Add(new Shop.Category { name = "Paint", items = { Paint("Red", 200, 0), Paint("Blue", 0, 1) } });
		Player.Frame();
		return shop;
	}

	static ShopItemWidget[] Items(Shop shop) { return shop.itemContainer.Cast<Transform>().Select(t => t.GetComponent<ShopItemWidget>()).ToArray(); }
	static Transform Category(Shop shop, int i) { return shop.categoryContainer.Cast<Transform>().ElementAt(i); }
	static string Show(ShopItemWidget w) { return string.Join("|", w.nameLabel.text, w.desc.text, w.cost.text, w.levelLabel.text); }

	// Clicks the item of the shown category, buys it in the presenter, and lets the shop rebuild.
	static void Buy(Shop shop, int item)
	{
		Items(shop)[item].OnClick();
		shop.buyButton.SendMessage("OnPress", true);
		Player.Frame();
	}

	[Fact]
	public void ShopBuildsItsWidgetsSellsWhatYouCanAffordAndKeepsItInPlayerPrefs()
	{
		var shop = BuildShop();
		Assert.Equal(new[] { "Cars", "Paint" }, shop.categoryContainer.Cast<Transform>().Select(t => t.GetComponent<ExtendedButton>().label.text));
		Assert.Equal(new[] { "Engine I|Faster +10|100|0/2", "Nitro|Boost|50|0" }, Items(shop).Select(Show));
		Assert.Equal(new Vector3(80, 40, 2), Items(shop)[0].image.transform.localScale);
		Assert.False(Items(shop)[1].slider.gameObject.activeSelf);

		Items(shop)[0].OnClick();
		Assert.True(MessageBox.Instance.GetComponent<View>().isVisible);
		Assert.Equal("You don't have enough chips to buy this item.", MessageBox.Instance.message.text);
		MessageBox.Instance.okButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.True(shop.GetComponent<View>().isVisible);

		shop.currency = 400;
		Items(shop)[0].OnClick();
		Assert.Equal("Engine I|Faster +10|100|0/2", Show(shop.nextLevelPresenter));
		Assert.True(shop.nextLevelPresenter.GetComponent<View>().isVisible);
		shop.buyButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal("Engine I|Faster +10|300|1/2", Show(Items(shop)[0]));
		Assert.Equal(0.5f, Items(shop)[0].slider.sliderValue);
		Assert.Equal("300", shop.creditsLabel.text);
		Assert.True(shop.GetComponent<View>().isVisible);

		Object.Destroy(shop.gameObject);
		Player.Frame();
		shop = BuildShop();
		Assert.Equal(300, shop.currency);
		Assert.Equal("Engine I|Faster +10|300|1/2", Show(Items(shop)[0]));
	}

	[Fact]
	public void ActivatingAnItemDeactivatesTheOtherOfItsGroup()
	{
		PlayerPrefs.SetInt(Shop.CURRENCY, 1000);
		var shop = BuildShop();
		Category(shop, 1).SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(new[] { "Red||200|", "Blue|||Active" }, Items(shop).Select(Show));
		Buy(shop, 0);
		Category(shop, 1).SendMessage("OnPress", true);
		Player.Frame();
		Assert.True(Items(shop)[0].activateButton.gameObject.activeSelf);
		Items(shop)[0].activateButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(new[] { "Red|||Active", "Blue|||" }, Items(shop).Select(Show));
		Assert.True(Items(shop)[1].activateButton.gameObject.activeSelf);
		Assert.Equal("red", PlayerPrefs.GetString("shop/active/paint"));
		Assert.False(shop.IsItemActive("blue"));
	}

	[Fact]
	public void ConsumablesAreCountedDecrementedAndResetToTheDefaults()
	{
		var shop = BuildShop();
		shop.currency = 150;
		Buy(shop, 1);
		Buy(shop, 1);
		Assert.Equal("Nitro|Boost|50|2", Show(Items(shop)[1]));
		Assert.Contains(Shop.GetItem("nitro"), shop.GetConsumables());
		Shop.DecrementItemLevel("nitro");
		Assert.Equal(1, PlayerPrefs.GetInt("shop/nitro"));
		Assert.Equal("nitro", Shop.GetSpriteName("nitro"));
		shop.ResetData();
		Assert.Equal(0, shop.currency);
		Assert.DoesNotContain(Shop.GetItem("nitro"), shop.GetConsumables());
		Assert.Equal(0, Shop.GetItem("engine").level);
	}
}
