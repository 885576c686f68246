/*
 * Named property setters that apply a color to text, either to the text itself or to its
 * underline, outline, strikethrough or shadow decoration.
 */
namespace Tizen.UI.Components;

internal static class TextPropertySetters
{
    public static readonly PropertySetter<IText, Color> TextColor = new PropertySetter<IText, Color>(
        nameof(TextColor),
        (o, v) => o.TextColor = v);

    public static readonly PropertySetter<IDecoratableText, Color> UnderlineColor = new PropertySetter<IDecoratableText, Color>(
        nameof(UnderlineColor),
        (o, v) =>
        {
            // The decoration is a nullable struct, so its value is copied, the color changed and
            // the copy assigned back; without that assignment the change would be lost. Reading
            // Value throws InvalidOperationException when the decoration is unset, so it must be
            // set before this setter runs.
            var underline = o.Underline!.Value;
            underline.Color = v;
            o.Underline = underline;
        });

    public static readonly PropertySetter<IDecoratableText, Color> OutlineColor = new PropertySetter<IDecoratableText, Color>(
        nameof(OutlineColor),
        (o, v) =>
        {
            var outline = o.Outline!.Value;
            outline.Color = v;
            o.Outline = outline;
        });

    public static readonly PropertySetter<IDecoratableText, Color> StrikethroughColor = new PropertySetter<IDecoratableText, Color>(
        nameof(StrikethroughColor),
        (o, v) =>
        {
            var strikethrough = o.Strikethrough!.Value;
            strikethrough.Color = v;
            o.Strikethrough = strikethrough;
        });

    public static readonly PropertySetter<IDecoratableText, Color> TextShadowColor = new PropertySetter<IDecoratableText, Color>(
        nameof(TextShadowColor),
        (o, v) =>
        {
            var shadow = o.TextShadow!.Value;
            shadow.Color = v;
            o.TextShadow = shadow;
        });
}
