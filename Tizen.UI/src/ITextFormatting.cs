/*
 * Lets a text view expose its overflow mode and multi-line flag.
 */
namespace Tizen.UI
{
    public interface ITextFormatting
    {
        TextOverflow TextOverflow { get; set; }

        bool IsMultiline { get; set; }
    }
}
