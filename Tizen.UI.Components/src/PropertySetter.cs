namespace Tizen.UI.Components;

/// <summary>
/// A named setter of one property on targets of type TTarget. Other targets are ignored.
/// </summary>
public class PropertySetter<TTarget, TValue> : IPropertySetter<TValue>
{
    private readonly Action<TTarget, TValue> _setter;

    public PropertySetter(string name, Action<TTarget, TValue> setter)
    {
        Name = name;
        _setter = setter ?? throw new ArgumentNullException(nameof(setter));
    }

    public string Name { get; }

    public void Invoke(object target, TValue value)
    {
        if (target is TTarget typed)
        {
            _setter(typed, value);
        }
    }
}
