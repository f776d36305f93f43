/*
 * Members every panel implements: show, hide, anchor, shield query, command.
 */
using UnityEngine;

public interface IUIPanel
{
     void Show();
     void Hide();
     UIAnchorEnum SetAnchor();
     GameObject GetGameObject();
     bool IsShield();
     void SetCommand(string Command);
}
