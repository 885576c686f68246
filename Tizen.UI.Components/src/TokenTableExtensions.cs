/*
 * Binds a color token to a view property through TokenManager.ColorTable. Unbinding binds
 * Color.Transparent under the same setter name.
 */
namespace Tizen.UI.Components;

public static class TokenTableExtensions
{
    public static void Unbind(this ITokenTable<Color> colorTable, View target, IPropertySetter<Color> setter)
    {
        colorTable.Bind(target, setter.Name, setter.Invoke, Color.Transparent);
    }

    public static void Bind(this View view, IPropertySetter<Color> setter, Color colorToken)
    {
        TokenManager.ColorTable.Bind(view, setter.Name, setter.Invoke, colorToken);
    }

    public static void Unbind(this View view, IPropertySetter<Color> setter)
    {
        Unbind(TokenManager.ColorTable, view, setter);
    }
}
