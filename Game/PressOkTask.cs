/*
 * Tutorial task finished by clicking a button whose collider is enabled on Enter and disabled
 * after the click, so the button responds only while the task is active.
 */
using UnityEngine;

public class PressOkTask : TutorialTask
{
    private bool operational;

    public UIButton button;

    public override void Start()
    {
        base.Start();
        // Subscribed once in Start rather than in Enter, so repeated entries don't stack handlers.
        UIEventListener.Get(button.gameObject).onClick += x =>
                                                              {
                                                                  operational = false;

                                                                  Done();
                                                                  button.collider.enabled = false;
                                                              };
    }

    public override void Enter()
    {
        base.Enter();
        operational = true;
        button.collider.enabled = true;
    }
}
