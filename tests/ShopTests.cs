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

	static T Part<T>(Transform parent) where T : Component
	{
		var part = new GameObject(typeof(T).Name).AddComponent<T>();
		part.transform.parent = parent;
		return part;
	}

	ShopItemWidget Widget(string name)
	{
		var w = new GameObject(name).AddComponent<ShopItemWidget>();
		var t = w.transform;
		w.image = Part<UISprite>(t);
		w.image.atlas = atlas;
		w.nameLabel = Part<UILabel>(t); w.desc = Part<UILabel>(t); w.cost = Part<UILabel>(t); w.levelLabel = Part<UILabel>(t);
		w.slider = Part<UISlider>(t);
		return w;
	}

	static Shop.Item Item(string name, ShopItemType type, int cost, int level = 0, params Shop.Level[] levels)
	{
		return new Shop.Item { name = name, symbol = name.ToLower(), spriteName = name.ToLower(), type = type, cost = cost, level = level,
			itemActive = level > 0, activationGroup = "paint", description = name[0] + ".", levels = levels.ToList() };
	}

	Shop BuildShop()
	{
		var shop = ViewTests.View<View>("Shop", true).gameObject.AddComponent<Shop>();
		var t = shop.transform;
		var category = ViewTests.Button("category");
		category.label = category.GetComponentInChildren<UILabel>();
		shop.categoryButtonPrefab = category;
		shop.shopItemPrefab = Widget("item");
		shop.shopItemPrefab.activateButton = ViewTests.Button("activate", shop.shopItemPrefab.transform);
		Player.MakePrefab(category.gameObject);
		Player.MakePrefab(shop.shopItemPrefab.gameObject);
		shop.categoryContainer = new GameObject("categories").transform;
		shop.itemContainer = new GameObject("items").transform;
		shop.itemScroll = shop.categoryScroll = Part<UIScrollBar>(t);
		shop.itemPanel = shop.categoryPanel = Part<UIDraggablePanel>(t);
		shop.nextLevelPresenter = Widget("presenter");
		shop.nextLevelPresenter.gameObject.AddComponent<View>();
		shop.buyButton = ViewTests.Button("buy", shop.nextLevelPresenter.transform);
		shop.closeButton = ViewTests.Button("close", t);
		shop.creditsLabel = Part<UILabel>(t);
		shop.categories.Add(new Shop.Category { name = "Cars", items = { Item("Engine", ShopItemType.MultiLevel, 0, 0,
			new Shop.Level { name = " I", cost = 100, description = "1" }, new Shop.Level { name = " II", cost = 300, description = "2" }),
			Item("Nitro", ShopItemType.Consumable, 50) } });
		shop.categories.Add(new Shop.Category { name = "Paint", items = { Item("Red", ShopItemType.UnlockAndActivate, 200),
			Item("Blue", ShopItemType.UnlockAndActivate, 0, 1) } });
		Player.Frame();
		return shop;
	}

	static ShopItemWidget[] Items(Shop shop) { return shop.itemContainer.Cast<Transform>().Select(t => t.GetComponent<ShopItemWidget>()).ToArray(); }
	static Transform Category(Shop shop, int i) { return shop.categoryContainer.Cast<Transform>().ElementAt(i); }
	static string Show(ShopItemWidget w) { return string.Join("|", w.nameLabel.text, w.desc.text, w.cost.text, w.levelLabel.text); }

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
		Assert.Equal(new[] { "Engine I|E.1|100|0/2", "Nitro|N.|50|0" }, Items(shop).Select(Show));
		Assert.Equal(new Vector3(80, 40, 2), Items(shop)[0].image.transform.localScale);

		Items(shop)[0].OnClick();
		Assert.Equal("You don't have enough chips to buy this item.", MessageBox.Instance.message.text);
		MessageBox.Instance.okButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.True(shop.GetComponent<View>().isVisible);
		shop.currency = 400;
		Items(shop)[0].OnClick();
		Assert.Equal("Engine I|E.1|100|0/2", Show(shop.nextLevelPresenter));
		shop.buyButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal("Engine I|E.1|300|1/2", Show(Items(shop)[0]));
		Assert.Equal(0.5f, Items(shop)[0].slider.sliderValue);
		Assert.Equal("300", shop.creditsLabel.text);

		Object.Destroy(shop.gameObject);
		shop = BuildShop();
		Assert.Equal(300, shop.currency);
		Assert.Equal("Engine I|E.1|300|1/2", Show(Items(shop)[0]));
	}

	[Fact]
	public void ActivatingAnItemDeactivatesTheOtherOfItsGroupAndResetDataGoesBackToTheDefaults()
	{
		PlayerPrefs.SetInt(Shop.CURRENCY, 1000);
		var shop = BuildShop();
		Buy(shop, 1);
		Buy(shop, 1);
		Assert.Equal("Nitro|N.|50|2", Show(Items(shop)[1]));
		Category(shop, 1).SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(new[] { "Red|R.|200|", "Blue|B.||Active" }, Items(shop).Select(Show));
		Buy(shop, 0);
		Category(shop, 1).SendMessage("OnPress", true);
		Player.Frame();
		Items(shop)[0].activateButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(new[] { "Red|R.||Active", "Blue|B.||" }, Items(shop).Select(Show));
		Assert.True(Items(shop)[1].activateButton.gameObject.activeSelf);
		Assert.Equal("red", PlayerPrefs.GetString("shop/active/paint"));
		Assert.False(shop.IsItemActive("blue"));

		Assert.Contains(Shop.GetItem("nitro"), shop.GetConsumables());
		Shop.DecrementItemLevel("nitro");
		Assert.Equal(1, PlayerPrefs.GetInt("shop/nitro"));
		Assert.Equal("nitro", Shop.GetSpriteName("nitro"));
		shop.ResetData();
		Assert.Equal(0, shop.currency);
		Assert.DoesNotContain(Shop.GetItem("nitro"), shop.GetConsumables());
		Assert.Equal(0, Shop.GetItem("red").level);
	}
}
