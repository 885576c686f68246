/*
 * Lets a view accept padding around its text as a Thickness.
 */
namespace Tizen.UI
{
    public interface ITextPadding
    {
        void SetTextPadding(Thickness padding);
    }
}
