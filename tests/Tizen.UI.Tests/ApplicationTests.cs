namespace Tizen.UI.Tests
{
    public class ApplicationTests
    {
        [Fact]
        public void RunReachesOnCreateOnTheUIThreadWithTheDefaultWindowShown()
        {
            bool created = false;
            UITest.Run(app =>
            {
                created = app.IsUIThread;
                Assert.NotNull(Window.Default);
                Assert.Equal(1920, Window.Default.GetSize().Width);
            });
            Assert.True(created);
        }
    }
}
