/*
 * Tests for the Shop component, built from hand-made widgets and two categories. They check the
 * labels the shop writes, the refused and the accepted purchase, that levels and currency survive
 * a rebuild, activation within a group, and reset. The constructor clears the scene and creates
 * the view switcher, a message box and an atlas holding every sprite the items name. Each test
 * then calls BuildShop, which must come before Items, Buy or Open because those read the shop's
 * containers. Item indexes follow the order of the item container's children, so they depend on
 * the category currently open.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Type = ShopItemType;

// The shop: widgets, buying, activation groups, PlayerPrefs.
public class ShopTests
{
	readonly UIAtlas atlas;
	Shop shop;

	public ShopTests()
	{
		TestScene.Reset();
		ViewTests.Switcher();
		ViewTests.MessageBoxView();
		atlas = new GameObject("atlas").AddComponent<UIAtlas>();
		// Item lowercases each name for its sprite, so the atlas needs exactly "engine", "nitro",
		// "red" and "blue".
		foreach (var name in new[] { "engine", "nitro", "red", "blue" })
			atlas.spriteList.Add(new UIAtlas.Sprite { name = name, inner = new Rect(0, 0, 40, 20) });
	}

	/// <summary>
	/// Creates a GameObject named after the component type and parents it, so each widget part can
	/// be found under its owner.
	/// </summary>
	static T Part<T>(Transform parent) where T : Component
	{
		var part = new GameObject(typeof(T).Name).AddComponent<T>();
		part.transform.parent = parent;
		return part;
	}

	/// <summary>
	/// The widget gets an image and four labels but no activate button. BuildShop adds that button
	/// to the prefab only, which lets the second test load an item into a widget that lacks one.
	/// </summary>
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

	/// <summary>
	/// Both symbol and spriteName become the lowercased name, e.g. "Engine" gives "engine"; the
	/// tests pass that symbol to GetItem and read it back from PlayerPrefs keys such as
	/// "shop/nitro". An item starts active only when level &gt; 0, every item is put in the "paint"
	/// activation group, and the description is the first letter plus a dot, e.g. "E.".
	/// </summary>
	static Shop.Item Item(string name, Type type, int cost, int level = 0, params Shop.Level[] levels)
	{
		return new Shop.Item { name = name, symbol = name.ToLower(), spriteName = name.ToLower(), type = type, cost = cost, level = level,
			itemActive = level > 0, activationGroup = "paint", description = name[0] + ".", levels = levels.ToList() };
	}

	void BuildShop()
	{
		// The shop sits on a view shown at start, so its widgets are built once the next frame
		// runs.
		shop = ViewTests.View<View>("Shop", true).gameObject.AddComponent<Shop>();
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
		// The scrollbar and the draggable panel are each shared by the category and item lists.
		shop.itemScroll = shop.categoryScroll = Part<UIScrollBar>(t);
		shop.itemPanel = shop.categoryPanel = Part<UIDraggablePanel>(t);
		shop.nextLevelPresenter = Widget("presenter");
		shop.nextLevelPresenter.gameObject.AddComponent<View>();
		shop.buyButton = ViewTests.Button("buy", shop.nextLevelPresenter.transform);
		shop.closeButton = ViewTests.Button("close", t);
		shop.creditsLabel = Part<UILabel>(t);
		// Engine has two levels costing 100 and 300, so the first widget shows "Engine
		// I|E.1|100|0/2": the name plus the next level's name, the description plus that level's
		// description, the next cost, and owned over total levels.
		shop.categories.Add(new Shop.Category { name = "Cars", items = { Item("Engine", Type.MultiLevel, 0, 0,
			new Shop.Level { name = " I", cost = 100, description = "1" }, new Shop.Level { name = " II", cost = 300, description = "2" }),
			Item("Nitro", Type.Consumable, 50) } });
		// Red costs 200 and is not yet owned. Blue costs 0 and starts at level 1, so it starts
		// active.
		shop.categories.Add(new Shop.Category { name = "Paint", items = { Item("Red", Type.UnlockAndActivate, 200),
			Item("Blue", Type.UnlockAndActivate, 0, 1) } });
		Player.Frame();
	}

	ShopItemWidget[] Items() => shop.itemContainer.Cast<Transform>().Select(t => t.GetComponent<ShopItemWidget>()).ToArray();
	/// <summary>
	/// Joins the name, description, cost and level labels with "|" so one string shows a widget's
	/// whole state.
	/// </summary>
	static string Show(ShopItemWidget w) => string.Join("|", w.nameLabel.text, w.desc.text, w.cost.text, w.levelLabel.text);
	string[] Shown() => Items().Select(Show).ToArray();

	/// <summary>
	/// Selects the item, which loads it into the next-level presenter, then presses buy; the frame
	/// lets the widgets refresh.
	/// </summary>
	void Buy(int item)
	{
		Items()[item].OnClick();
		shop.buyButton.SendMessage("OnPress", true);
		Player.Frame();
	}

	/// <summary>
	/// Presses the category button at that index, replacing the item widgets with that category's
	/// items.
	/// </summary>
	void Open(int category)
	{
		shop.categoryContainer.Cast<Transform>().ElementAt(category).SendMessage("OnPress", true);
		Player.Frame();
	}

	[Fact]
	public void ShopBuildsItsWidgetsSellsWhatYouCanAffordAndKeepsItInPlayerPrefs()
	{
		BuildShop();
		Assert.Equal(new[] { "Cars", "Paint" }, shop.categoryContainer.Cast<Transform>().Select(t => t.GetComponent<ExtendedButton>().label.text));
		Assert.Equal(new[] { "Engine I|E.1|100|0/2", "Nitro|N.|50|0" }, Shown());
		Items()[0].OnClick();
		Assert.Equal("You don't have enough chips to buy this item.", MessageBox.Instance.message.text);
		MessageBox.Instance.okButton.SendMessage("OnPress", true);
		Player.Frame();
		shop.currency = 400;
		Items()[0].OnClick();
		Assert.Equal("Engine I|E.1|100|0/2", Show(shop.nextLevelPresenter));
		shop.buyButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal("Engine I|E.1|300|1/2 300", Shown()[0] + " " + shop.creditsLabel.text);
		Object.Destroy(shop.gameObject);
		BuildShop();
		Assert.Equal("Engine I|E.1|300|1/2 300", Shown()[0] + " " + shop.currency);
	}

	/// <summary>
	/// With 1000 chips, Buy(1) twice buys Nitro twice while Cars is open; Buy(0) after opening
	/// Paint buys Red. Activating Red turns Blue off, because both are in "paint", and stores "red"
	/// under "shop/active/paint".
	/// </summary>
	[Fact]
	public void ActivatingAnItemDeactivatesTheOtherOfItsGroupAndResetDataGoesBackToTheDefaults()
	{
		PlayerPrefs.SetInt(Shop.CURRENCY, 1000);
		BuildShop();
		Buy(1);
		Buy(1);
		Open(1);
		Assert.Equal(new[] { "Red|R.|200|", "Blue|B.||Active" }, Shown());
		Buy(0);
		Open(1);
		Items()[0].activateButton.SendMessage("OnPress", true);
		Player.Frame();
		Assert.Equal(new[] { "Red|R.||Active", "Blue|B.||" }, Shown());
		Assert.Equal("red", PlayerPrefs.GetString("shop/active/paint"));
		var plain = Widget("plain");   // no activate button
		// Loaded into a widget with no activate button, the owned and active Blue gets an empty
		// level label instead of "Active".
		plain.Load(Shop.GetItem("blue"));
		Assert.Equal("Blue|B.||", Show(plain));
		Assert.Contains(Shop.GetItem("nitro"), shop.GetConsumables());
		// Nitro was bought twice, so one decrement leaves level 1 in PlayerPrefs.
		Shop.DecrementItemLevel("nitro");
		Assert.Equal(1, PlayerPrefs.GetInt("shop/nitro"));
		Assert.Equal("nitro", Shop.GetSpriteName("nitro"));
		shop.ResetData();
		// The sum is 0, so the test expects both the currency and Red's level back at their
		// defaults.
		Assert.Equal(0, shop.currency + Shop.GetItem("red").level);
	}
}
