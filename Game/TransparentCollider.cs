/*
 * Enables the collider only while the sprite, taken from this object if unassigned, is more opaque
 * than the threshold.
 */
using UnityEngine;

public class TransparentCollider : MonoBehaviour {

    public UISprite sprite;
    
    [Range(0, 1)]
    public float treshold;

	void Start () {
        if (!sprite) {
            sprite = GetComponent<UISprite>();
        }
	}
	
	void Update () {
        collider.enabled = sprite.alpha > treshold;
	}
}
