/*
 * SetVisible raises the enter or exit event, calls the matching virtual hook and sends a message
 * to the GameObject. It then schedules the matching done callback duration seconds later and
 * cancels the opposite pending one. Done callbacks raise their own event, hook and message, and a
 * view with inactiveWhenHidden deactivates its GameObject once hidden. IsSubview searches the
 * subview tree.
 */
using UnityEngine;
using System.Collections.Generic;

public class View : MonoBehaviour
{
    public bool isVisible = false;

    // Time to animate the whole thing
    public float duration = 0.3f;

    // Optional subview list for view cascading
    public List<View> subviews = new List<View>();

    public event System.Action EnterEvent = () => { };
    public event System.Action ExitEvent = () => { };
    public event System.Action EnterDoneEvent = () => { };
    public event System.Action ExitDoneEvent = () => { };

    public bool showAtStart = false;
    public bool inactiveWhenHidden = false;
    public bool independent = false;

    // Animate subviews.
    public virtual void OnEnter(bool instant = false)
    {
    }

    // Animate subviews.
    public virtual void OnExit(bool instant = false)
    {
    }

    // After animation
    public virtual void OnEnterDone(bool instant = false)
    {
    }

    // After animation
    public virtual void OnExitDone(bool instant = false)
    {
    }

    // Invokes Animates with callbacks after time.
    public void SetVisible(bool visible, bool instant = false)
    {
        // A repeat call for the current state is ignored unless instant is set, in which case the
        // whole sequence runs again.
        if (isVisible == visible && instant == false)
        {
            return;
        }
        isVisible = visible;

        if (visible)
        {
            EnterEvent();
            OnEnter(instant);

            SendMessage("OnViewEnter", SendMessageOptions.DontRequireReceiver);

            // The done phase waits duration seconds even when instant is true; instant only
            // reaches the hooks.
            Invoke(Utils.ActionName(ViewEnterDoneInvocation), duration);

            // Cancelling the opposite callback means a show right after a hide never fires the
            // pending exit done, which could otherwise deactivate the object.
            CancelInvoke(Utils.ActionName(ViewExitDoneInvocation));
        }
        else
        {
            ExitEvent();
            OnExit(instant);

            SendMessage("OnViewExit", SendMessageOptions.DontRequireReceiver);

            Invoke(Utils.ActionName(ViewExitDoneInvocation), duration);

            CancelInvoke(Utils.ActionName(ViewEnterDoneInvocation));
        }
    }

    private void ViewEnterDoneInvocation()
    {
        EnterDoneEvent();
        OnEnterDone(false);

        SendMessage("OnViewEnterDone", SendMessageOptions.DontRequireReceiver);
    }

    private void ViewExitDoneInvocation()
    {
        ExitDoneEvent();
        OnExitDone(false);

        SendMessage("OnViewExitDone", SendMessageOptions.DontRequireReceiver);

        if (inactiveWhenHidden) gameObject.SetActive(false);
    }

    public bool IsSubview(View view)
    {
        // A view counts as its own subview; otherwise the search recurses depth first through
        // subviews.
        if (this == view)
        {
            return true;
        }
        foreach (var v in subviews)
        {
            if (v.IsSubview(view))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Like setting visibility to false. But uses a longer transition.
    /// 
    /// </summary>
    public virtual void HideNow()
    {

    }
}
