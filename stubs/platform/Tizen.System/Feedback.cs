// Stand-in for the device platform: there is no speaker or vibrator, so a request is written to stderr,
// in the same "I/TAG: message" form as the platform log.
namespace Tizen.System;

public enum FeedbackType
{
    All,
    Sound,
    Vibration,
}

public class Feedback
{
    /// <summary>
    /// Writes "I/Feedback: Play TYPE PATTERN" to stderr.
    /// </summary>
    public void Play(FeedbackType type, string pattern)
    {
        Console.Error.WriteLine($"I/Feedback: Play {type} {pattern}");
    }
}
