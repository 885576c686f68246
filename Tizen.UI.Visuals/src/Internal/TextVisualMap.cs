using System;
using Tizen.UI;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals.Internal
{
    /// <summary>
    /// Describes a text visual. Every setter caches the value, writes its key into Handle, then
    /// calls SendUpdateRequired, so no property change skips the update request.
    /// </summary>
    public class TextVisualMap : VisualMap
    {
        private string _text = string.Empty;
        private string _fontFamily = string.Empty;
        private float _fontSize;
        private bool _multiLine;
        private bool _enableMarkup;
        private TextAlignment _horizontalAlignment;
        private TextAlignment _verticalAlignment;
        /// <summary>
        /// Defaults to opaque black: all color channels 0, alpha 1.
        /// </summary>
        private Color _textColor = new Color(0, 0, 0, 1);

        public TextVisualMap()
        {
            Handle.Set(DaliPropertyKey.Visual.Type, (int)VisualType.Text);
        }

        /// <summary>
        /// Gets or sets the text to display in UTF-8 format.
        /// </summary>
        public string Text
        {
            get => _text;
            set
            {
                // Null is stored as an empty string, so Text never returns null and the native map
                // never gets null.
                _text = value ?? string.Empty;
                Handle.Set(DaliPropertyKey.TextVisual.Text, _text);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets the font family for the text displayed.
        /// </summary>
        public string FontFamily
        {
            get => _fontFamily;
            set
            {
                // Null becomes an empty string here too, matching Text.
                _fontFamily = value ?? string.Empty;
                Handle.Set(DaliPropertyKey.TextVisual.FontFamily, _fontFamily);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets the size of text.
        /// </summary>
        public float FontSize
        {
            get => _fontSize;
            set
            {
                _fontSize = value;
                // The getter returns the value as given. Only the native PointSize key receives
                // the DisplayMetrics.ToPoint conversion.
                Handle.Set(DaliPropertyKey.TextVisual.PointSize, DisplayMetrics.ToPoint(_fontSize));
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets whether multiple line support is enabled.
        /// </summary>
        /// <value>
        /// The multi-line support, false if disabled (Default).
        /// </value>
        public bool IsMultiline
        {
            get => _multiLine;
            set
            {
                _multiLine = value;
                Handle.Set(DaliPropertyKey.TextVisual.MultiLine, _multiLine);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets whether the mark-up processing is enabled.
        /// </summary>
        /// <value>
        /// True if the mark-up processing is enabled
        /// </value>
        public bool IsMarkupEnabled
        {
            get => _enableMarkup;
            set
            { 
                _enableMarkup = value;
                Handle.Set(DaliPropertyKey.TextVisual.EnableMarkup, _enableMarkup);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text's script within the text area.
        /// </summary>
        public TextAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set
            {
                _horizontalAlignment = value;
                // The native key gets the enum's underlying int, so reordering TextAlignment
                // members changes what is sent.
                Handle.Set(DaliPropertyKey.TextVisual.HorizontalAlignment, (int)_horizontalAlignment);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the text's script within the text area.
        /// </summary>
        public TextAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set
            {
                _verticalAlignment = value;
                Handle.Set(DaliPropertyKey.TextVisual.VerticalAlignment, (int)_verticalAlignment);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or set the color of the text.
        /// </summary>
        public Color TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                Handle.Set(DaliPropertyKey.TextVisual.TextColor, _textColor);
                SendUpdateRequired();
            }
        }
    }
}
