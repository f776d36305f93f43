/// <summary>
/// A UI control that can be shown and hidden.
/// </summary>
public interface IControl
{
    void Show();

    void Hide();
}
