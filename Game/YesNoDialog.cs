/*
 * Shows a shared yes/no question: Show stores the text and both callbacks on the single instance
 * and switches to its view, and either button runs its callback, if any, then returns to the
 * previous view.
 */
using UnityEngine;

public class YesNoDialog : Singleton<YesNoDialog>
{
    public UILabel questionLabel;
    public ExtendedButton yesButton;
    public ExtendedButton noButton;

    private ClickDelegate m_yesCallback;
    private ClickDelegate m_noCallback;

    public delegate void ClickDelegate();

    public static void Show( string question, ClickDelegate yesCallback, ClickDelegate noCallback)
    {
        Instance.questionLabel.text = question;
        // A later Show replaces these callbacks, so only the latest question's answers run.
        Instance.m_yesCallback = yesCallback;
        Instance.m_noCallback = noCallback;

        ViewSwitcher.ShowView(Instance);
    }

    void Start()
    {
        yesButton.ClickIntEvent += ( int num ) =>
        {
            if( m_yesCallback != null )
                m_yesCallback();

            ViewSwitcher.PreviousView();
        };
        noButton.ClickIntEvent += ( int num ) =>
        {
            if( m_noCallback != null )
                m_noCallback();
            
            ViewSwitcher.PreviousView();
        };
    }
}
