/*
 * Builds a dialog with an optional title, an optional message and a row of action buttons. The
 * constructor copies colors, fonts, paddings and sizes from an AlertDialogVariables set into
 * private fields. Title, Message and SetActionButtons later read those fields to create labels and
 * buttons on demand. The header and body labels are made once and reused when their text changes,
 * and empty text removes them.
 */
using System;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class AlertDialog : Dialog
{
    private Thickness _headerPadding;
    private Thickness _bodyPadding;
    private Thickness _footerPadding;

    private Color _titleTextColor;
    private float _titleFontSize;
    private Color _messageTextColor;
    private float _messageFontSize;
    private Color _actionButtonTextColor;
    private float _actionButtonFontSize;
    private float _actionButtonMinimumWidth;
    private float _actionButtonMinimumHeight;
    private CornerRadius _actionButtonCornerRadius;
    private Thickness _actionButtonPadding;
    private Color _actionButtonBackgroundColor;
    private float _actionButtonSpacing;

    public AlertDialog() : this(AlertDialogVariables.Default) { }

    /// <summary>
    /// Field initializers run before any constructor body, so these start empty even though they
    /// are declared after the default constructor.
    /// </summary>
    private string _title = string.Empty;
    private string _message = string.Empty;

    private string _titleFontFamily = string.Empty;
    private string _messageFontFamily = string.Empty;
    private string _actionButtonFontFamily = string.Empty;

    public AlertDialog(AlertDialogVariables variables)
    {
        Construct(variables);
    }

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            // Null or empty text removes the header view entirely rather than leaving an empty
            // label.
            if (string.IsNullOrEmpty(_title))
            {
                HeaderView = null;
                return;
            }

            // The label is created only on the first non-empty title, so the style fields read
            // here take effect only at creation. If HeaderView holds some other view that is not a
            // Label, the new text stays in _title and is not written to the view.
            if (HeaderView == null)
            {
                HeaderView = new Label()
                {
                    TextColor = _titleTextColor,
                    FontSize = _titleFontSize,
                    FontFamily = _titleFontFamily
                }.Margin(_headerPadding);
            }

            if (HeaderView is Label label)
            {
                label.Text = _title;
            }
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            if (string.IsNullOrEmpty(_message))
            {
                BodyView = null;
                return;
            }

            // Works the same way as Title, except that the body label wraps over multiple lines.
            if (BodyView == null)
            {
                BodyView = new Label()
                {
                    TextColor = _messageTextColor,
                    FontSize = _messageFontSize,
                    FontFamily = _messageFontFamily,
                    IsMultiline = true
                }.Margin(_bodyPadding);
            }

            if (BodyView is Label label)
            {
                label.Text = _message;
            }
        }
    }

    public void SetActionButtons(params (string title, EventHandler<InputEventArgs> handler)[] actionButtons)
    {
        // Each call replaces the footer with a new horizontal stack, so earlier buttons and their
        // handlers are dropped rather than merged. With no arguments the footer becomes an empty
        // stack. Buttons appear left to right in argument order and are centered as a group.
        FooterView = new HStack()
        {
            Spacing = _actionButtonSpacing
        }.Margin(_footerPadding)
         .HorizontalLayoutAlignment(LayoutAlignment.Center);

        foreach (var button in actionButtons)
        {
            var title = button.title;
            var btn = new Button(title, ButtonVariables.Flat)
            {
                TextColor = _actionButtonTextColor,
                FontSize = _actionButtonFontSize,
                FontFamily = _actionButtonFontFamily,
                CornerRadius = _actionButtonCornerRadius,
                Padding = _actionButtonPadding,
            }.MinimumWidth(_actionButtonMinimumWidth)
             .MinimumHeight(_actionButtonMinimumHeight);
            // Each tuple's handler is attached only to the Clicked event of its own button.
            btn.Clicked += button.handler;
            (FooterView as HStack).Add(btn);
        }
    }

    /// <summary>
    /// Hides the base Body behind a VStack-typed view. If the base body is not a VStack, the cast
    /// yields null and Construct throws when it sets Padding.
    /// </summary>
    private new VStack Body => base.Body as VStack;

    private void Construct(AlertDialogVariables variables)
    {
        BackgroundColor = variables.BackgroundColor;

        Body.Padding = variables.Padding;
        CornerRadius = variables.CornerRadius;
        Body.Spacing = variables.Spacing;

        _headerPadding = variables.HeaderPadding;
        _bodyPadding = variables.BodyPadding;
        _footerPadding = variables.FooterPadding;

        _titleTextColor = variables.TitleTextColor;
        _titleFontSize = variables.TitleFontSize;
        _titleFontFamily = variables.TitleFontFamily;

        _messageTextColor = variables.MessageTextColor;
        _messageFontSize = variables.MessageFontSize;
        _messageFontFamily = variables.MessageFontFamily;

        _actionButtonTextColor = variables.ActionButtonTextColor;
        _actionButtonFontSize = variables.ActionButtonFontSize;
        _actionButtonFontFamily = variables.ActionButtonFontFamily;
        _actionButtonMinimumWidth = variables.ActionButtonMinimumWidth;
        _actionButtonMinimumHeight = variables.ActionButtonMinimumHeight;
        _actionButtonCornerRadius = variables.ActionButtonCornerRadius;
        _actionButtonPadding = variables.ActionButtonPadding;
        _actionButtonBackgroundColor = variables.ActionButtonBackgroundColor;
        _actionButtonSpacing = variables.ActionButtonSpacing;

        // Width and height are set only when the variables contain these optional entries;
        // otherwise the dialog keeps its own sizing.
        if (variables.TryGetNullable<float>("DefaultWidth", out var width))
            DesiredWidth = width;
        if (variables.TryGetNullable<float>("DefaultHeight", out var height))
            DesiredHeight = height;
    }
}
