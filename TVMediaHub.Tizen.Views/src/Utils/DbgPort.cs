namespace TVMediaHub.Tizen.Utils
{
    /// <summary>
    /// The app's debug log.
    /// </summary>
    public static class DbgPort
    {
        public static void D(string message)
        {
            System.Diagnostics.Debug.WriteLine(message, "TVMediaHub");
        }
    }
}
