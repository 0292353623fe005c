/*
 * Renders one shop item, or its next level when used as the presenter, into labels, a slider, an
 * image and an optional activate button, and reports clicks to its subscriber with itself and the
 * loaded item. Load picks one of three layouts by item type and then scales the image to fit 80
 * units.
 */
using System.Linq;
using UnityEngine;

public class ShopItemWidget : MonoBehaviour
    {
        public UISprite image;
        public UILabel nameLabel;
        public UILabel desc;
        public UILabel cost;
        public UISlider slider;
        public UILabel levelLabel;
        public ExtendedButton activateButton;
        private Shop.Item loadedItem;
        public Vector3 imageSize;

        public delegate void ClickDelegate(ShopItemWidget caller, Shop.Item item);

        public event ClickDelegate ClickEvent;

        void Start()
        {
            if (activateButton)
            {
                // The lambda reads loadedItem at click time, so it activates whichever item was
                // loaded last.
                activateButton.ClickEvent += () => Shop.Instance.SetItemActive(loadedItem);
            }
        }

        public void OnClick()
        {
            if (ClickEvent != null)
            {
                ClickEvent(this, loadedItem);
            }
        }

        void Update()
        {
        }

        public void Load(Shop.Item item, bool nextLevel = false)
        {
            // Hidden first; only an owned, inactive unlockable shows it again.
            if (activateButton != null)
                activateButton.gameObject.SetActive(false);
            image.spriteName = item.spriteName;
            if(item.type == ShopItemType.Consumable)
            {
                if(levelLabel != null)
                {
                    levelLabel.text = item.level.ToString();
                }
                nameLabel.text = item.name;
                desc.text = item.description;
                
                // Consumables show the item's flat cost and their level as a count.
                cost.text = item.cost.ToString();
                if(slider != null)
                {
                   slider.gameObject.SetActive(false);
                }
            }
            else if(item.type == ShopItemType.UnlockAndActivate)
            {
                nameLabel.text = item.name;
                desc.text = item.description;

                if(levelLabel != null)
                {
                    levelLabel.text = string.Empty;
                }
                if(slider != null)
                {
                    slider.gameObject.SetActive(false);
                }
                // Three states: not bought shows the price, bought and active shows Active, and
                // bought but inactive shows the activate button.
                if (item.level == 0)
                {
                    cost.text = item.cost.ToString();
                }
                else if (item.itemActive)
                {
                    if (levelLabel != null)
                    {
                        levelLabel.text = "Active";
                    }
                    cost.text = string.Empty;
                }
                else
                {
                    cost.text = string.Empty;
                    if (activateButton != null)
                        activateButton.gameObject.SetActive(true);
                }
            }
            else
            {
                Shop.Level nextLevelItem = item.NextLevel;
                Shop.Level currentLevel = item.CurrentLevel;
                Shop.Level displayLevel;


                // The presenter prefers the next level, falling back to the current one at max;
                // the list prefers the current level, falling back to the next one before any
                // purchase.
                if (nextLevel)
                {
                    displayLevel = nextLevelItem ?? currentLevel;
                }
                else
                {
                    displayLevel = currentLevel ?? nextLevelItem;
                }

                if (slider != null)
                {
                    // MaxLevel+1 steps cover 0 through MaxLevel: with 4 levels and level 1, there
                    // are 5 steps and the value is 0.25.
                    slider.numberOfSteps = item.MaxLevel + 1;
                    slider.sliderValue = item.level / (float) item.MaxLevel;
                }
                if (levelLabel != null)
                {
                    if (item.isConsumable)
                    {
                        levelLabel.text = item.level.ToString();
                    }
                    else
                    {
                        // Shown as owned/max, for example 1/4.
                        levelLabel.text = string.Format("{0}/{1}", item.level, item.MaxLevel);
                    }
                }

                nameLabel.text = item.name + displayLevel.name;
                desc.text = item.description + displayLevel.description;

                // Shows the next level's price, or MAX when no level is left.
                cost.text = nextLevelItem != null ? nextLevelItem.cost.ToString() : "MAX";

                image.spriteName = item.perLevelSprite ? displayLevel.spriteName : item.spriteName;
            }
            loadedItem = item;
                // Scaling starts from the pixel-perfect size, then shrinks or grows the image so
                // its larger side fits 80: a 160 by 100 sprite gives 0.5 and 0.8, and the smaller
                // value, 0.5, is used.
                image.MakePixelPerfect();
                float widthScale = 80f / image.atlas.GetSprite(image.spriteName).inner.width;
                float heightScale = 80f/image.atlas.GetSprite(image.spriteName).inner.height;
				float scale = Mathf.Min(widthScale,heightScale);
				image.transform.localScale *= scale;
        }
    }
