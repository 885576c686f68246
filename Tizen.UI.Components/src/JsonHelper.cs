/*
 * Supplies shared serializer options whose converter reads and writes Color as "#RRGGBB" text. An
 * optional "/alpha" suffix gives the opacity in percent.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace Tizen.UI.Components;

/// <summary>
/// Provides methods to support and parse JSON.
/// </summary>
internal static class JsonHelper
{
    private class ColorJsonConverter : JsonConverter<Color>
    {
        public override Color Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string[] rawColor = reader.GetString()!.Split('/');
            if (rawColor.Length > 0)
            {
                string hex = rawColor[0].Trim();
                if (hex.StartsWith('#') && hex.Length == 7)
                {
                    // Each channel is a two-digit hex pair scaled to 0–1. For example,
                    // "#FF8000/50" gives r = 255/255 = 1, g = 128/255 ≈ 0.502, b = 0 and alpha =
                    // 50/100 = 0.5.
                    var r = Convert.ToInt16(rawColor[0].Substring(1, 2), 16) / 255.0f;
                    var g = Convert.ToInt16(rawColor[0].Substring(3, 2), 16) / 255.0f;
                    var b = Convert.ToInt16(rawColor[0].Substring(5, 2), 16) / 255.0f;
                    float alpha = 1.0f;
                    if (rawColor.Length > 1)
                    {
                        alpha = Convert.ToInt16(rawColor[1].Trim()) / 100.0f;
                    }

                    return new Color(r, g, b, alpha);
                }
            }

            // Reached when the part before '/' is not '#' followed by six characters. Non-hex
            // digits in a well-formed part fail earlier inside Convert.ToInt16.
            throw new InvalidDataException("Invalid color format");
        }

        public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
        {
            var r = (byte)(value.R * 255f);
            var g = (byte)(value.G * 255f);
            var b = (byte)(value.B * 255f);
            // Alpha is written as a percentage and the byte casts truncate, so an alpha of 0.5
            // writes "/50" and a channel of 0.999 writes 254 (FE).
            var a = (byte)(value.A * 100f);

            writer.WriteStringValue("#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + "/" + a);
        }
    }

    public static JsonSerializerOptions ResourceParsingOption = new JsonSerializerOptions
    {
        Converters = { new ColorJsonConverter() },
    };
}
