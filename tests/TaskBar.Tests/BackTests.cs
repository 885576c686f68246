/*
 * Checks that tapping the taskbar's Back button makes the input generator log exactly one XF86Back
 * press (1) and then its release (0), in that order.
 */
namespace TaskBar.Tests
{
    public class BackTests
    {
        [Fact]
        public void ATapOnBackSendsOneBackKeyPressAndThenItsRelease()
        {
            TaskBarTest.Run((program, log) =>
            {
                TaskBarTest.Tap(program.Back);
                var keys = log.ToString().Split(Environment.NewLine).Where(l => l.Contains("GenerateKey"));
                Assert.Equal(new[] { "I/InputGenerator: GenerateKey XF86Back 1", "I/InputGenerator: GenerateKey XF86Back 0" }, keys);
            });
        }
    }
}
