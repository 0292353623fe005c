/*
 * Holds shop categories and items, keeps item levels, active choices and currency in PlayerPrefs,
 * and builds NGUI lists of category buttons and item widgets. Clicking a category rebuilds the
 * item list; clicking an item opens the next-level presenter when the item is upgradable and
 * affordable; the buy button then spends currency and raises the level. A serialized copy of the
 * inspector data, taken at Start, lets ResetData restore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

public class Shop : Singleton<Shop>
{
    /// <summary>
    /// Key layout: currency under CURRENCY, item levels under PLAYER_PREF_PREFIX plus symbol, and
    /// active choices under PLAYER_PREF_PREFIX plus ACTIVE_PREFIX plus activationGroup, each
    /// storing the active symbol.
    /// </summary>
    public static string CURRENCY = "currency";
    public static string PLAYER_PREF_PREFIX = "shop/";
    public static string ACTIVE_PREFIX = "active/";

    [Serializable]
    public class ShopData
    {
        public List<Category> categories = new List<Category>();
    }

    [Serializable]
    public class Category
    {
        public string name;
        public string description;
        public List<Item> items = new List<Item>();
    }

    [Serializable]
    public class Item
    {
        public string name;
        public ShopItemType type;
        public string description;

        /// <summary>
        /// Level 0 means nothing has been bought; for consumables the level is shown as a count.
        /// </summary>
        public int level;

        public bool itemActive;
        public string activationGroup;
        public int cost;

        public string symbol;

        public bool perLevelSprite;

        public string spriteName;
        public List<Level> levels = new List<Level>();

        public int MaxLevel { get { return levels.Count; } }
        /// <summary>
        /// With three levels and level 1, CurrentLevel is levels[0] and NextLevel is levels[1]; at
        /// level 3, NextLevel is null.
        /// </summary>
        public Level CurrentLevel { get { return level > 0 ? levels[level - 1] : null; } }
        public Level NextLevel { get { return level < levels.Count ? levels[level] : null; } }

        /// <summary>
        /// Depends on the levels list being empty, not on type.
        /// </summary>
        public bool isConsumable { get { return levels.Count == 0; }}

        internal bool IsUpgradable()
        {
            // MultiLevel items can be upgraded until MaxLevel, consumables always, and unlockables
            // only while not yet bought; any other type is never upgradable.
            switch (type)
            {
                case ShopItemType.MultiLevel:
                    return level < MaxLevel;
                case ShopItemType.Consumable:
                    return true;
                case ShopItemType.UnlockAndActivate:
                    return level == 0;
            }
            return false;
        }

        public int GetCost()
        {
            // For MultiLevel this reads NextLevel, which is null at max level, so callers check
            // IsUpgradable first.
            return type == ShopItemType.MultiLevel ? NextLevel.cost : cost;
        }
    }

    [Serializable]
    public class Level
    {
        public string name;
        public int cost;
        public string spriteName;
        public string description;
    }

    

    public List<Category> categories = new List<Category>();

    public ExtendedButton categoryButtonPrefab;

    public ShopItemWidget shopItemPrefab;

    public Transform categoryContainer;

    public Transform itemContainer;

    public UIScrollBar itemScroll;
    public UIScrollBar categoryScroll;
    public UIDraggablePanel itemPanel;
    public UIDraggablePanel categoryPanel;

    public ShopItemWidget nextLevelPresenter;

    public ExtendedButton buyButton;

    public ExtendedButton closeButton;

    public Transform mainPanel;

    public UILabel creditsLabel;

    public int currency;

    private int currentCategory;

    public Vector2 categoryOffset;
    public Vector2 itemOffset;

    private Item m_currentItem;
    private ShopItemWidget m_currentItemWidget;
    private bool m_justBuiltItems;
    private bool m_justBuiltCategories;
    private string xmlDefaults;

    public void Start()
    {
        // Dumped before prefs are loaded, so it holds the inspector defaults that ResetData uses.
        xmlDefaults = DumpXML();
        LoadFromPlayerPrefs();
        BuildGUI();
    
        buyButton.ClickEvent += LevelUp;
        var viewController = GetComponent<View>();
        viewController.ExitEvent += () => { };
        closeButton.ClickEvent += () => ViewSwitcher.PreviousView();
    }

    public void ResetData()
    {
        currency = 0;
        LoadXML(xmlDefaults);
    }

    void OnViewEnter()
    {
        BuildGUI();
    }

    public void LoadFromPlayerPrefs()
    {
        currency = PlayerPrefs.GetInt(CURRENCY);
        foreach (var category in categories)
        {
            foreach (var item in category.items)
            {
                // A stored level takes precedence; otherwise the item keeps its current in-memory
                // level.
                item.level = GetItemLevel(item.symbol);
                if (item.type == ShopItemType.UnlockAndActivate)
                {
                    item.itemActive = IsItemActive(item);
                }
            }
        }
    }

    public static Item GetItem(string symbol)
    {
        foreach (var category in Shop.Instance.categories)
        {
            foreach (var item in category.items)
            {
                if (item.symbol == symbol)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public static string GetSpriteName(string symbol)
    {
        var item = GetItem(symbol);
        if (item != null)
        {
            return item.spriteName;
        }
        return string.Empty;
    }

    public static int GetItemLevel(string name)
    {
        // Without a stored key the symbol must exist in the shop, since GetItem's result is
        // dereferenced.
        if (PlayerPrefs.HasKey(PLAYER_PREF_PREFIX + name))
        {
            return PlayerPrefs.GetInt(PLAYER_PREF_PREFIX + name);
        }
        return GetItem(name).level;
    }

    public static void SetItemLevel(string name, int value)
    {
        PlayerPrefs.SetInt(PLAYER_PREF_PREFIX + name, value);
    }

    public static void DecrementItemLevel(string name)
    {
        GetItem(name).level -= 1;
        SetItemLevel(name, GetItemLevel(name) - 1);
        Shop.Instance.BuildItemsGUI(Shop.Instance.currentCategory);
    }

    public void Show()
    {
        ViewSwitcher.ShowView(this);
    }

    public void BuildGUI()
    {
        // Destroy is deferred to the end of the frame, so the old buttons are still children at
        // this point; the flag set below resets the panel again on the next Update.
        foreach (Transform b in categoryContainer)
        {
            Destroy(b.gameObject);
        }

        for (int i = 0; i < categories.Count; i++)
        {
            var buttonGUI =
                Instantiate(categoryButtonPrefab, categoryContainer.transform.position, categoryContainer.transform.rotation) as
                ExtendedButton;
            buttonGUI.transform.parent = categoryContainer.transform;
            // Example: a categoryOffset of (0, -60) puts button 2 at (0, -120, 0).
            buttonGUI.transform.localPosition = i*categoryOffset;
            buttonGUI.num = i;
            // The button passes its num, which is the category index, to BuildItemsGUI.
            buttonGUI.ClickIntEvent += BuildItemsGUI;
            buttonGUI.label.text = categories[i].name;
            buttonGUI.transform.localScale = Vector3.one;
        }
        // Shows the first category, so at least one category must exist.
        BuildItemsGUI(0);
        categoryPanel.ResetPosition();
        m_justBuiltCategories = true;
    }

    private void LevelUp()
    {
        // m_currentItem is set by LoadNextLevelGUI when an item is clicked.
        if(m_currentItem == null)
        {
            return;
        }

        // Cost is taken before the level rises because GetCost reads NextLevel: at level 1 with
        // level costs of 100, 200 and 300, it charges 200 and the item moves to level 2.
        currency -= m_currentItem.GetCost();
        PlayerPrefs.SetInt(CURRENCY, currency);
        m_currentItem.level++;
        PlayerPrefs.SetInt(PLAYER_PREF_PREFIX + m_currentItem.symbol, m_currentItem.level);
        PlayerPrefs.Save();
        ViewSwitcher.PreviousView();
        m_currentItemWidget.Load(m_currentItem);
        creditsLabel.text = currency.ToString();
        
    }

    public void SetItemActive(Item item)
    {
        if (item.type != ShopItemType.UnlockAndActivate)
        {
            // Logs the error but does not stop, so other types are still processed.
            Debug.LogError(
                "SetItemActive callded for item that is not of tyle UnlockAndActivate. This shouldn't have happened.");
        }

        foreach (var category in categories)
        {
            foreach (var categoryItem in category.items)
            {
                // Every item sharing the group is switched off except the chosen one, which makes
                // activation exclusive within a group.
                if (item.activationGroup == categoryItem.activationGroup)
                {
                    categoryItem.itemActive = (item == categoryItem);
                }
            }
        }
        PlayerPrefs.SetString(PLAYER_PREF_PREFIX + ACTIVE_PREFIX + item.activationGroup, item.symbol);
        PlayerPrefs.Save();
        BuildItemsGUI(currentCategory);
    }

    public bool IsItemActive(string symbol)
    {
        var item = Shop.GetItem(symbol);
        return IsItemActive(item);
    }

    public bool IsItemActive(Item item)
    {
        // A stored choice takes precedence over the inspector flag; when none is stored,
        // itemActive decides.
        var pref = PLAYER_PREF_PREFIX + ACTIVE_PREFIX + item.activationGroup;
        if (PlayerPrefs.HasKey(pref))
        {
            return PlayerPrefs.GetString(pref) == item.symbol;
        }
        return item.itemActive;
    }

    void LoadNextLevelGUI(ShopItemWidget caller, Item item)
    {
        m_currentItem = item;
        m_currentItemWidget = caller;
        // Called with nulls after each list rebuild, which clears the selection that LevelUp uses.
        if (item != null)
        {
            if (!item.IsUpgradable())
            {
                return;
            }

            if (currency < item.GetCost())
            {
                MessageBox.Show("You don't have enough chips to buy this item.", null, "back");
            }
            else
            {
                // The presenter loads with nextLevel true, so it shows the level about to be
                // bought.
                ViewSwitcher.ShowView(nextLevelPresenter);
                nextLevelPresenter.Load(item, true);
            }
        }
    }


        
    private void BuildItemsGUI(int num)
    {
        // Remembered so that SetItemActive and DecrementItemLevel can rebuild the same category.
        currentCategory = num;
        foreach (Transform item in itemContainer)
        {
            Destroy(item.gameObject);
        }
        itemPanel.ResetPosition();
        Category category = categories[num];
        for (int i = 0; i < category.items.Count(); i++)
        {
            var item =
                Instantiate(shopItemPrefab, itemContainer.transform.position, itemContainer.transform.rotation) as
                ShopItemWidget;
            item.transform.parent = itemContainer.transform;

            item.Load(category.items[i]);
            item.transform.localPosition = itemOffset * i;
            item.transform.localScale = Vector3.one;
            item.ClickEvent += LoadNextLevelGUI;
        }

        // As in BuildGUI, the panel reset is repeated on the next Update, after the deferred
        // destroys.
        m_justBuiltItems = true;
        LoadNextLevelGUI(null, null);
        itemPanel.ResetPosition();
        itemScroll.scrollValue = 0;
    }

    void Update()
    {
        if (m_justBuiltCategories)
        {
            m_justBuiltCategories = false;
            categoryPanel.ResetPosition();
        }
        if (m_justBuiltItems)
        {
            m_justBuiltItems = false;
            itemPanel.ResetPosition();
        }

        // Refreshed every frame with n0 grouping: 12345 shows as 12,345 under a comma-separated
        // culture.
        creditsLabel.text = string.Format("{0:n0}", currency);
    }

    public string DumpXML()
    {
        return UniversalSerializer.DumpXML(new ShopData{categories = categories});
    }

    public void LoadXML(string content)
    {
        var data = UniversalSerializer.LoadXML<ShopData>(content);
        // Replaces the categories list; the GUI is not rebuilt here.
        categories = data.categories;
    }

    /// <summary>
    /// Lazily yields items that have an empty levels list and a level above 0.
    /// </summary>
    public IEnumerable<Item> GetConsumables()
    {
        foreach (var cat in categories)
        {
            foreach (var item in cat.items)
            {
                if (item.isConsumable && item.level>0)
                {
                    yield return item;
                }
            }
        }        
    } 
}
