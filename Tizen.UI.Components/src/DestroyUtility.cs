/*
 * Disposes one object or every element of a sequence, skipping null elements. The ref overloads
 * also set the caller's variable to null, and a List is cleared after its elements are disposed.
 */
namespace Tizen.UI.Components;

public static class DestroyUtility
{
    public static void Destroy<T>(ref T? disposable) where T : class, IDisposable
    {
        disposable?.Dispose();
        disposable = null;
    }

    public static void Destroy<T>(this IEnumerable<T>? enumerable) where T : class, IDisposable
    {
        if (enumerable is null)
        {
            return;
        }

        foreach (var item in enumerable)
        {
            item?.Dispose();
        }

        if (enumerable is List<T> list)
        {
            list.Clear();
        }
    }

    public static void Destroy<T>(ref IEnumerable<T>? enumerable) where T : class, IDisposable
    {
        Destroy(enumerable);
        enumerable = null;
    }
}
