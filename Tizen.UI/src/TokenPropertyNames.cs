namespace Tizen.UI
{
    /// <summary>
    /// The property names that token bindings and TokenPropertyChanged use; each equals the name
    /// of the view property it stands for.
    /// </summary>
    public static class TokenPropertyNames
    {
        public const string Background = "Background";
        public const string BorderlineColor = "BorderlineColor";
        public const string InnerShadow = "InnerShadow";
        public const string MultipliedColor = "MultipliedColor";
        public const string Shadow = "Shadow";
        public const string TextColor = "TextColor";
    }
}
