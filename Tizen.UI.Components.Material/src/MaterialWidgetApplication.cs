using System;
using System.Collections.Generic;
using Tizen.UI;
using Tizen.UI.Widget;

namespace Tizen.UI.Components.Material;

/// <summary>
/// This is the widget counterpart of MaterialApplication and uses the same config setup in
/// OnPreCreate.
/// </summary>
public class MaterialWidgetApplication : WidgetApplication
{
    public MaterialWidgetApplication(Dictionary<Type, string> widgetTypes) : base(widgetTypes)
    {
    }

    protected override void OnPreCreate()
    {
        base.OnPreCreate();

        // As in MaterialApplication, a null config falls back to MaterialConfig, so widgets get
        // the same fonts, palettes and settings.
        UIConfigManager.Init(CreateConfig() ?? new MaterialConfig());
    }

    /// <summary>
    /// Create a class that manages the configuration of the component owned by the material.
    /// </summary>
    /// <returns>The UI configuration for the component of the material.</returns>
    protected virtual UIConfig CreateConfig()
    {
        // Returning null selects the default MaterialConfig. Override this to supply a custom
        // configuration.
        return null;
    }
}
