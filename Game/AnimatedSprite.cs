/*
 * Cycles a UISprite through numbered sprite names at a fixed frame rate, building each name from a
 * prefix, a zero-padded index and a postfix.
 */
using UnityEngine;
using System.Xml.Serialization;

[RequireComponent(typeof(UISprite))]
public class AnimatedSprite : MonoBehaviour
{
    // Variables
    public float framerate = 24;
    public string spriteNamePrefix = string.Empty;
    public string spriteNamePostfix = string.Empty;
    public int decimalPlaces;
    public int firstIndex;
    public int lastIndex;
    private int currentIndex;
    private float timer;
    private UISprite sprite;

    void Start()
    {
        currentIndex = firstIndex;
        timer = 1f / framerate;
        sprite = this.GetComponent<UISprite>();
    }

    void OnEnable()
    {
        currentIndex = firstIndex;
        timer = 1f / framerate;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0f)
        {
            // Utils.Wrap is applied before formatting, so the first name shown uses its result,
            // not firstIndex itself.
            currentIndex = Utils.Wrap(currentIndex, 1, firstIndex, lastIndex);
            timer += 1f / framerate;
            // With decimalPlaces 3 and index 7, the d3 format yields 007.
            sprite.spriteName = string.Format("{0}{1:d" + decimalPlaces + "}{2}", spriteNamePrefix, currentIndex, spriteNamePostfix);
				sprite.MakePixelPerfect();
        }
    }
}
