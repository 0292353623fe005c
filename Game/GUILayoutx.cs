using UnityEngine;

/// <summary>
/// Provides additional Layout utils for GUILayout.
/// </summary>
public class GUILayoutx 
{
 
    /// <summary>
    /// Receives the index of the entry that was double-clicked, not the entry itself.
    /// </summary>
    public delegate void DoubleClickCallback(int index);
 
    /// <summary> SelectionList widget. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList( int selected, GUIContent[] list) 
    {
        // The string converts implicitly to the GUIStyle of that name in the current GUI skin, so
        // this must be called from OnGUI.
        return SelectionList( selected, list, "List Item", null );
    }
    
    /// <summary> SelectionList widget with a custom style. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="elementStyle">The rollover style for list items. Use "ListItem" From GUIStyles.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList( int selected, GUIContent[] list, GUIStyle elementStyle) 
    {
        return SelectionList(selected, list, elementStyle, null);
    }
    
    /// <summary> SelectionList widget with a double-click callback. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="callback">On double-click it will invoke a callback with the entry 
    /// that was double clicked.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList( int selected, GUIContent[] list, DoubleClickCallback callback ) 
    {
        return SelectionList(selected, list, "List Item", callback );
    }

    /// <summary> SelectionList widget with custom style and a double-click callback. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="elementStyle">The rollover style for list items. Use "ListItem" From GUIStyles.</param>
    /// <param name="callback">On double-click it will invoke a callback with the entry 
    /// that was double clicked.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList(int selected, GUIContent[] list, GUIStyle elementStyle, DoubleClickCallback callback)
    {
        // Every OnGUI event reserves one layout rect per entry. The list must keep the same length
        // between the Layout and Repaint passes of a frame, or GUILayout's rect bookkeeping goes
        // out of step.
        for (int i = 0; i < list.Length; i++)
        {
            Rect elementRolloverRect = GUILayoutUtility.GetRect(list[i], elementStyle);
            // During the Layout event GetRect returns a placeholder rect, so mouseOn only means
            // something for MouseDown and Repaint.
            bool mouseOn = elementRolloverRect.Contains(Event.current.mousePosition);
            
            // A single click selects the item. Use() consumes the event so later controls don't
            // react to the same click.
            if ( mouseOn && Event.current.type == EventType.MouseDown && Event.current.clickCount == 1)
            {
                selected = i;
                Event.current.Use();
            }
            else if ( mouseOn && callback != null && Event.current.type == EventType.MouseDown && Event.current.clickCount == 2)
            {
                callback.Invoke(i);
                Event.current.Use();
            }
            else if( Event.current.type == EventType.Repaint )
            {
                // Hover comes from mouseOn and "on" marks the selected row. Active and focus are
                // always false, and an out-of-range selected highlights nothing.
                elementStyle.Draw(elementRolloverRect, list[i], mouseOn, false, i == selected, false);
            }      
        }
        // Returns the input unchanged unless a single click landed on an entry. An empty list
        // returns selected as given.
        return selected;      
    }
    
    /// <summary> SelectionList widget. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="list">List with options a user can pick from.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList( int selected, string[] list) 
    {
        return SelectionList( selected, list, "List Item", null );
    }
    
    /// <summary> SelectionList widget with a custom style. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="elementStyle">The rollover style for list items. Use "ListItem" From GUIStyles.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList(int selected, string[] list, GUIStyle elementStyle)
    {
        return SelectionList(selected, list, elementStyle, null);
    }
    
    /// <summary> SelectionList widget with a double-click callback. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="callback">On double-click it will invoke a callback with the entry 
    /// that was double clicked.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList( int selected, string[] list, DoubleClickCallback callback ) 
    {
        return SelectionList( selected, list, "List Item", callback );
    }
    
    /// <summary> SelectionList widget with custom style and a double-click callback. 
    /// This can be used for selecting an item from a list, or as tabs. </summary>
    /// <param name="selected">Index of the current selection in list.</param>
    /// <param name="list">List with options a user can pick from.</param>
    /// <param name="elementStyle">The rollover style for list items. Use "ListItem" From GUIStyles.</param>
    /// <param name="callback">On double-click it will invoke a callback with the entry 
    /// that was double clicked.</param>
    /// <returns>Returns the current selected index.</returns>
    public static int SelectionList(int selected, string[] list, GUIStyle elementStyle, DoubleClickCallback callback)
    {
        // Same flow as the GUIContent version, including the same-length rule across Layout and
        // Repaint.
        for (int i = 0; i < list.Length; i++)
        {
            // Each entry is wrapped in a new GUIContent on every event just to measure it.
            Rect elementRolloverRect = GUILayoutUtility.GetRect(new GUIContent(list[i]), elementStyle);
            bool mouseOn = elementRolloverRect.Contains(Event.current.mousePosition);
            
            if ( mouseOn && Event.current.type == EventType.MouseDown && Event.current.clickCount == 1)
            {
                selected = i;
                Event.current.Use();
            }
            else if ( mouseOn && callback != null && Event.current.type == EventType.MouseDown && Event.current.clickCount == 2)
            {
                callback.Invoke(i);
                Event.current.Use();
            }
            else if( Event.current.type == EventType.Repaint )
            {
                elementStyle.Draw(elementRolloverRect, list[i], mouseOn, false, i == selected, false);
            }      
        }
        // Unchanged unless a single click hit an entry.
        return selected;      
    }
}
