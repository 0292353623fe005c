/*
 * Records the NGUI press state and, every frame while pressed, sends functionName to target, which
 * defaults to this object.
 */
using UnityEngine;

public class NguiRepeatButton : MonoBehaviour 
{
    public GameObject target;
    public string functionName;
    void Start()
    {
        
    }

    bool isPressed;

    void OnPress(bool isPressed)
    {
        this.isPressed = isPressed;
    }

    void Update()
    {
        if(isPressed)
        {
            if (string.IsNullOrEmpty(functionName))
            {
                // An empty functionName sends nothing, even while the button is pressed.
                return;
            }
            if(target == null)
            {
                target = gameObject;
            }
            target.SendMessage(functionName);
        }
    }
}
