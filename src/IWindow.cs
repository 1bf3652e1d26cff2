/// <summary>
/// The two calls a window offers: show it and hide it.
/// </summary>
public interface IWindow
{
    void Show();
    void Hide();
}
