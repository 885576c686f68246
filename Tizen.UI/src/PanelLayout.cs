namespace Tizen.UI
{
    /// <summary>
    /// The layout of the input panel.
    /// </summary>
    public enum PanelLayout
    {
        Normal = 0,
        Number = 1,
        Email = 2,
        Url = 3,
        PhoneNumber = 4,
        NumberOnly = 5,
        Password = 6,
    }
}
