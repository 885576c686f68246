namespace Tizen.UI
{
    /// <summary>
    /// A parent that keeps its own child list; a view detaches through it.
    /// </summary>
    public interface IParentObject
    {
        void Remove(View view);
    }
}
