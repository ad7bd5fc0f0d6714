namespace com.evrivo.lib.BlazorComponents.Models.Enums;

/// <summary>
/// State of an icon: 0 = Enabled, 1 = hidden, 2 = grayed
/// </summary>
public enum EIconButtonState
{
    /// <summary>
    /// CustomIcon renders nothing for values outside these three.
    /// </summary>
    Enabled = 0,
    Hidden = 1,
    Grayed = 2
}
