using System.Text.RegularExpressions;

namespace Tizen.UI.Primitives2D.Tests
{
    /// <summary>
    /// Reads a canvas back from the renderer's dump: the lines under the VectorView's line, without object ids.
    /// </summary>
    public static class CanvasDump
    {
        public static string[] Of(VectorView view)
        {
            var lines = Driver.Dump().Split('\n');
            int start = Array.FindIndex(lines, l => l.TrimStart().StartsWith($"CanvasView #{view.ID} "));
            int indent = Depth(lines[start]) + 2;
            return lines.Skip(start + 1).TakeWhile(l => Depth(l) >= indent)
                .Select(l => Regex.Replace(l.Substring(indent), @" #\d+", "")).ToArray();
        }

        private static int Depth(string line) => line.Length - line.TrimStart(' ').Length;
    }
}
