extern alias TizenSystem;
using TizenSystem::Tizen.System;

namespace Tizen.UI.Components.Tests
{
    public class WeakEventTests
    {
        /// <summary>
        /// The weak subscribers of the resume and locale managers are called by the event they
        /// subscribed to, and no longer once removed.
        /// </summary>
        [Fact]
        public void ResumeAndLocaleSubscribersAreCalledUntilRemoved()
        {
            var calls = new List<string>();
            EventHandler resumed = (s, e) => calls.Add("resumed");
            EventHandler<LocaleLanguageChangedEventArgs> locale = (s, e) => calls.Add("locale " + e.Value);
            string language = SystemSettings.LocaleLanguage;
            UITest.Run(app =>
            {
                ApplicationResumedEvent.Add(resumed);
                SystemLocaleLanguageChangedManager.Add(locale);
                Timer.Timeout(10, () =>
                {
                    Driver.RunScriptLine("pause");
                    Driver.RunScriptLine("resume");
                    SystemSettings.LocaleLanguage = "ko_KR";
                    ApplicationResumedEvent.Remove(resumed);
                    SystemLocaleLanguageChangedManager.Remove(locale);
                    Driver.RunScriptLine("pause");
                    Driver.RunScriptLine("resume");
                    SystemSettings.LocaleLanguage = language;
                    app.Exit();
                });
            }, exitAfterCreate: false);
            // Resumed once as the application starts, once by the host, then the locale change.
            Assert.Equal(new[] { "resumed", "resumed", "locale ko_KR" }, calls);
        }
    }
}
