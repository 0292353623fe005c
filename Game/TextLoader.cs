using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TextLoader : MonoBehaviour 
{
    UILabel label;

	public TextAsset text;

	// Use this for initialization
	void Start () 
    {
        label = GetComponent<UILabel>();
        if(text)
        {
            label.text = text.text;
            NGUITools.AddWidgetCollider(label.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
