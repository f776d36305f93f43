/*
 * Keeps each opened window's UIPanels above earlier ones by adding a running maximum depth to
 * them. For each window name, JoinPanel records that base and the window's highest shifted panel
 * depth. LeavePanel subtracts the base again, and if the window was on top it also returns the
 * maximum to that base. Windows are tracked by name, so windows sharing a name share entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDepthControl : SingleInstance.SingleInstance<UIDepthControl>
{
    /// <summary>
    /// Both maps are static but replaced by the constructor; keys are window names.
    /// </summary>
    static Dictionary<string, int> windowToNewDepth = new Dictionary<string, int>();
    static Dictionary<string, int> windowToLastDepth = new Dictionary<string, int>();
    const int INIT_DEPTH = 1;
    /// <summary>
    /// Highest panel depth given out so far; the next window is stacked on it.
    /// </summary>
    int CURRENT_MAX_DEPTH = 1;

    public UIDepthControl()
        : base()
	{
        windowToLastDepth = new Dictionary<string, int>();
        windowToNewDepth = new Dictionary<string, int>();
	}

    public void JoinPanel(UIPanelControl control)
    {
        SetWindowDepth(control);
    }

    public void LeavePanel(UIPanelControl control)
    {
        

        // A window that never joined, or has already left, is ignored.
        if (!windowToNewDepth.ContainsKey(control.name))
        {
            return;
        }

        int newDepth = windowToNewDepth[control.name];
        // Only the topmost window hands the maximum back to the depth it was stacked on; a lower
        // window just has its own panels shifted back and drops its map entries.
        if (newDepth == CURRENT_MAX_DEPTH)
        {
            CURRENT_MAX_DEPTH = windowToLastDepth[control.name];
            windowToLastDepth.Remove(control.name);
            windowToNewDepth.Remove(control.name);
            recaverDepth(control, CURRENT_MAX_DEPTH);
        }
        else 
        {
            // When the window's depth is above the current maximum, for example after ClearDepth,
            // nothing happens and its entries stay.
            if (newDepth < CURRENT_MAX_DEPTH)
            {
                int offsetDepth = windowToLastDepth[control.name];
                windowToLastDepth.Remove(control.name);
                windowToNewDepth.Remove(control.name);
                recaverDepth(control, offsetDepth);
            }
        }
    }

    public void ClearDepth()
    {
        // Only the maximum is reset; recorded windows keep their entries.
        CURRENT_MAX_DEPTH = INIT_DEPTH;
    }

    void SetWindowDepth(UIPanelControl control)
    {
        // A window already recorded is not shifted a second time.
        if (windowToLastDepth.ContainsKey(control.name) && windowToNewDepth.ContainsKey(control.name))
        {
            return;
        }

        CURRENT_MAX_DEPTH = checkDepth(control.gameObject);

        if (windowToLastDepth.ContainsKey(control.name))
        {
            windowToLastDepth[control.name] = CURRENT_MAX_DEPTH;
        }
        else
        {
            windowToLastDepth.Add(control.name, CURRENT_MAX_DEPTH);
        }

        CURRENT_MAX_DEPTH = offsetDepth(control, CURRENT_MAX_DEPTH);

        if (windowToNewDepth.ContainsKey(control.name))
        {
            windowToNewDepth[control.name] = CURRENT_MAX_DEPTH;
        }
        else
        {
            windowToNewDepth.Add(control.name, CURRENT_MAX_DEPTH);
        }
    }


    int offsetDepth(UIPanelControl go, int depth)
    {
        // With base 5, panels at 0 and 2 become 5 and 7, and 7 is returned. A window with no
        // panels returns 0, which becomes the new maximum.
        UIPanel[] panels = go.GetUIPanels();
        int max = 0;
        for (int i = 0; i < panels.Length; ++i)
        {
            panels[i].depth += depth;
            if (panels[i].depth > max)
            {
                max = panels[i].depth;
            }
        }

        return max;
    }

    int checkDepth(GameObject gameObject)
    {
        return CURRENT_MAX_DEPTH;
    }


    void recaverDepth(UIPanelControl go, int depth)
    {
        UIPanel[] panels = go.GetUIPanels();
        for (int i = 0; i < panels.Length; ++i)
        {
            // The same base added by offsetDepth is taken off again, returning the panels to their
            // depths before joining.
            panels[i].depth -= depth;
        }
    }

}
