/// <summary>
/// Two-state flag telling whether a window is hidden or visible.
/// </summary>
public enum WindowVisibility
{
    Hidden,
    Visible
}
