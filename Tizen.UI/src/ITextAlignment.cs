namespace Tizen.UI
{
    public interface ITextAlignment
    {
        TextAlignment HorizontalAlignment { get; set; }

        TextAlignment VerticalAlignment { get; set; }
    }
}
