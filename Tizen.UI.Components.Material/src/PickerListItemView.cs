/*
 * Label for one picker row, bound through a binding session to a PickerListItemData. Text, colour
 * and font size are copied directly. Opacity is applied only when it lies between 0 and 1, and the
 * font family only when it is not empty, so rows without those values keep the label's current
 * settings. Each row has a fixed height of 76, centred text, an ellipsis for overflow and no
 * system font scaling.
 */
using Tizen.UI;
using Tizen.UI.Constraints;

namespace Tizen.UI.Components.Material;

internal class PickerListItemView : Label, IBindableView
{
    private readonly BindingSession<PickerListItemData> _session = new();
    private readonly Random rand = new();
    private readonly float c_itemHeight = 76f;

    public PickerListItemView()
    {
        this.SetBinding(_session, TextBindings<PickerListItemView>.TextProperty, nameof(PickerListItemData.Text));
        this.SetBinding(_session, TextBindings<PickerListItemView>.TextColorProperty, nameof(PickerListItemData.TextColor));
        this.SetBinding(_session, TextBindings<PickerListItemView>.FontSizeProperty, nameof(PickerListItemData.FontSize));
        this.SetBinding<PickerListItemData, PickerListItemView>(_session, (vm, v) =>
        {
            if (vm.Opacity >= 0 && vm.Opacity <= 1)
            {
                v.Opacity = vm.Opacity;
            }
        }, nameof(PickerListItemData.Opacity));
        this.SetBinding<PickerListItemData, PickerListItemView>(_session, (vm, v) =>
        {
            if (!String.IsNullOrEmpty(vm.FontFamily))
            {
                v.FontFamily = vm.FontFamily;
            }
        }, nameof(PickerListItemData.FontFamily));

        DesiredHeight = c_itemHeight;
        TextOverflow = TextOverflow.Ellipsis;
        SystemFontSizeScaleEnabled = false;
        HorizontalAlignment = TextAlignment.Center;
        VerticalAlignment = TextAlignment.Center;
    }

    public object BindingContext
    {
        get => _session.ViewModel;
        // The cast throws InvalidCastException for any non-null object that is not a
        // PickerListItemData.
        set => _session.ViewModel = (PickerListItemData)value;
    }
}
