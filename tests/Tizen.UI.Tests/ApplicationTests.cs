/*
 * Runs a UI application without exiting after OnCreate. It checks that OnCreate runs on the UI
 * thread and that work posted from another thread runs there too. It then pauses, resumes and
 * exits through a timer, and checks the lifecycle events once Run returns.
 */
namespace Tizen.UI.Tests
{
    public class ApplicationTests
    {
        [Fact]
        public void RunsOnCreatePostsToTheUIThreadPausesResumesAndExits()
        {
            bool onUIThreadInCreate = false, postedOnUIThread = false;
            var events = new List<string>();
            // The flags and events list are read after Run returns, once the application has
            // exited.
            UITest.Run(app =>
            {
                onUIThreadInCreate = app.IsUIThread;
                Assert.True(Window.Default.IsVisible);
                app.Paused += (s, e) => events.Add("paused");
                app.Resumed += (s, e) => events.Add("resumed");

                var posted = new ManualResetEventSlim();
                // Wait covers only the posting from a pool thread, not the posted work. The loop
                // below lets up to 20 frames pass until that work has run.
                Task.Run(() => app.PostToUI(() =>
                {
                    postedOnUIThread = app.IsUIThread;
                    posted.Set();
                })).Wait();
                for (int i = 0; i < 20 && !posted.IsSet; i++)
                {
                    Driver.Wait(16);
                }

                // The timer fires once the loop runs. It pauses and resumes through scripts and
                // then exits, which ends Run.
                Timer.Timeout(10, () =>
                {
                    Driver.RunScriptLine("pause");
                    Driver.RunScriptLine("resume");
                    app.Exit();
                });
            }, exitAfterCreate: false);
            Assert.True(onUIThreadInCreate);
            Assert.True(postedOnUIThread);
            // Started, paused and resumed by the host, then paused on the way out.
            Assert.Equal(new[] { "resumed", "paused", "resumed", "paused" }, events);
        }
    }
}
