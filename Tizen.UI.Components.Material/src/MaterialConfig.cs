namespace Tizen.UI.Components.Material;

using System.Collections.Generic;
using System.IO;
using Tizen.UI;
using Application = Tizen.Applications.Application;

/// <summary>
/// This is the default configuration used when CreateConfig returns null. It registers the bundled
/// fonts, sets tap timing and focus behavior, and supplies the material variables, theme loader and
/// color table.
/// </summary>
public class MaterialConfig : UIConfig
{
    public MaterialConfig()
    {
        // The running application must be a Tizen.Applications.Application, or the cast throws.
        // The font folder is resolved beside the resource directory, not inside it.
        FontClient.Instance.AddCustomFontDirectory(Path.GetDirectoryName(UIApplication.Current.DirectoryInfo.Resource) + "/Tizen.UI.Components.Material/fonts");
        // Passing int.MaxValue gives the tap recognizer the largest time limit an int can hold.
        UISettings.SetTapRecognizerTime(int.MaxValue);
        FocusManager.Instance.EnableFocusIndicator(false);
    }

    public override UIVariables CreateVariables()
    {
        return new MaterialComponentVariables();
    }

    public override IThemeLoader CreateThemeLoader()
    {
        return new MaterialThemeLoader();
    }

    public override IDictionary<string, Color> CreateColorTable()
    {
        // The palette comes from whichever theme loader UIThemeManager currently holds, as the
        // theme layer, so a theme change swaps it; an app table here would mask it.
        return null;
    }
}
