namespace TVMediaHub.Tizen.Utils
{
    /// <summary>
    /// Sizes of the views. They are given in pixels of the 1920x1080 TV screen the views are laid
    /// out for, which is also the screen they are shown on, so they are used as they are.
    /// </summary>
    public static class SizeUtils
    {
        public static int GetFontSize(int size)
        {
            return size;
        }

        public static int GetWidthSize(int size)
        {
            return size;
        }
    }
}
