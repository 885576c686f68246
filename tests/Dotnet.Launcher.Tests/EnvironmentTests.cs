/*
 * Checks that Environment.SetEnvironmentVariable, as resolved from this namespace, sets variables
 * of this process that System.Environment reads back, and that an empty value or null deletes one.
 */
namespace Dotnet.Launcher.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public void SetsAndDeletesAVariableOfThisProcess()
        {
            const string name = "DOTNET_LAUNCHER_TEST_VARIABLE";

            Environment.SetEnvironmentVariable(name, "on");
            Assert.Equal("on", System.Environment.GetEnvironmentVariable(name));

            Environment.SetEnvironmentVariable(name, "");
            Assert.Null(System.Environment.GetEnvironmentVariable(name));

            // Set again first so that null is shown deleting a variable that exists.
            Environment.SetEnvironmentVariable(name, "again");
            Environment.SetEnvironmentVariable(name, null);
            Assert.Null(System.Environment.GetEnvironmentVariable(name));
        }
    }
}
