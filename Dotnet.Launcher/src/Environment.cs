/*
 * Sets a process environment variable; a null or empty value is passed as null, which removes the
 * variable.
 */
namespace Dotnet.Launcher
{
	class Environment
	{
        public static void SetEnvironmentVariable(string variable, string value)
        {
            System.Environment.SetEnvironmentVariable(variable, string.IsNullOrEmpty(value) ? null : value);
        }
    }
}
