/*
 * Bindable model for one picker row. Each setter stores its value and raises PropertyChanged with
 * that property's name, even when the value is unchanged. PickerListItemView's binding session
 * uses this event to update the label.
 */
using System.ComponentModel;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

internal class PickerListItemData : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    private string _text;
    private Color _color;
    private float _fontSize;
    private float _opacity;
    private string _fontFamily;

    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
            OnPropertyChagned(nameof(Text));
        }
    }

    public Color TextColor
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
            OnPropertyChagned(nameof(TextColor));
        }
    }

    public float FontSize
    {
        get
        {
            return _fontSize;
        }
        set
        {
            _fontSize = value;
            OnPropertyChagned(nameof(FontSize));
        }
    }

    public float Opacity
    {
        get
        {
            return _opacity;
        }
        set
        {
            _opacity = value;
            OnPropertyChagned(nameof(Opacity));
        }
    }

    public string FontFamily
    {
        get
        {
            return _fontFamily;
        }
        set
        {
            _fontFamily = value;
            OnPropertyChagned(nameof(FontFamily));
        }
    }

    /// <summary>
    /// Each setter passes nameof explicitly, so the CallerMemberName default is never used.
    /// </summary>
    private void OnPropertyChagned([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
