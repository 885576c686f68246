/*
 * Converts managed UI values into native property values and reads some back. Simple values map
 * directly to native ints, floats, bools, strings or 2-, 3- or 4-component vectors. Compound
 * settings are first written into a temporary property map, and the value is made from that map
 * before the map is disposed at the end of the method. Optional settings add a key only when they
 * have a value, so unset fields are simply absent from the map. The object overload dispatches on
 * the exact runtime type.
 */
using System;
using Tizen.UI.Internal;

namespace Tizen.UI.NativeHandle
{
    public static class PropertyValueHandleExtensions
    {
        /// <summary>
        /// Written as the Visual.Type value in both shadow maps.
        /// </summary>
        private const int ColorVisualType = 1;
        /// <summary>
        /// Every inner shadow uses this fixed cutout policy, while Shadow takes its policy from the
        /// value.
        /// </summary>
        private const int InnerShadowCutoutPolicy = 4;
        /// <summary>
        /// Transform-map keys are integers. These four, plus the offset policy, are the entries
        /// both shadow builders write.
        /// </summary>
        private const int TransformOffset = 0;
        private const int TransformOrigin = 2;
        private const int TransformAnchorPoint = 3;
        private const int TransformOffsetPolicy = 4;
        private const int TransformExtraSize = 6;
        /// <summary>
        /// Written as both the transform origin and the anchor point in each shadow map.
        /// </summary>
        private const int AlignCenter = 4;

        public static PropertyValueHandle ToValue(this PropertyMapHandle handle)
        {
            return Interop.PropertyValue.NewPropertyValueMap(handle);
        }
        public static PropertyValueHandle ToValue(this PropertyArrayHandle handle)
        {
            return Interop.PropertyValue.NewPropertyValueArray(handle);
        }

        public static PropertyValueHandle ToValue(this Background background)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            // The background fills the map itself. The map is disposed only after the value has
            // been made from it.
            background.BuildPropertyMap(propertyMap);
            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this TextShadow shadow)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            // Each absent component leaves out its key, so a shadow with nothing set gives an
            // empty map.
            if (shadow.Color.HasValue)
            {
                propertyMap.Add("color", shadow.Color.Value);
            }
            if (shadow.Offset.HasValue)
            {
                propertyMap.Add("offset", shadow.Offset.Value);
            }
            if (shadow.BlurRadius.HasValue)
            {
                propertyMap.Add("blurRadius", shadow.BlurRadius.Value);
            }
            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this InputMethodSetting setting)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            if (setting.AutoCapital.HasValue)
            {
                // Enums are stored as their integer values under upper-case keys. Each cast is
                // only reached once HasValue is true.
                propertyMap.Add("AUTO_CAPITALIZE", (int)setting.AutoCapital);
            }
            if (setting.PanelLayout.HasValue)
            {
                propertyMap.Add("PANEL_LAYOUT", (int)setting.PanelLayout);
            }
            if (setting.ActionButton.HasValue)
            {
                propertyMap.Add("BUTTON_ACTION", (int)setting.ActionButton);
            }

            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this Underline underline)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();

            // Always written as true, even when every other field is unset, so converting any
            // Underline turns the underline on.
            propertyMap.Add("enable", true);
            if (underline.Color.HasValue)
            {
                propertyMap.Add("color", underline.Color.Value);
            }
            if (underline.Style.HasValue)
            {
                propertyMap.Add("type", (int)underline.Style);
            }
            if (underline.Thickness.HasValue)
            {
                propertyMap.Add("height", underline.Thickness.Value);
            }
            if (underline.DashWidth.HasValue)
            {
                propertyMap.Add("dashWidth", underline.DashWidth.Value);
            }
            if (underline.DashGap.HasValue)
            {
                propertyMap.Add("dashGap", underline.DashGap.Value);
            }

            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this Outline outline)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();

            if (outline.Color.HasValue)
            {
                propertyMap.Add("color", outline.Color.Value);
            }
            if (outline.Width.HasValue)
            {
                propertyMap.Add("width", outline.Width.Value);
            }
            if (outline.Offset.HasValue)
            {
                propertyMap.Add("offset", outline.Offset.Value);
            }
            if (outline.BlurRadius.HasValue)
            {
                propertyMap.Add("blurRadius", outline.BlurRadius.Value);
            }
            return propertyMap.ToValue();
        }

        /// <summary>
        /// A zero thickness (Strikethrough.None) turns the strikethrough off. As in the object
        /// overload, useVector3 does not change the colour, which is always a Vector4.
        /// </summary>
        public static PropertyValueHandle ToValue(this Strikethrough strikethrough, bool useVector3)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            // For example, thickness 2 gives enable true and height 2. Thickness 0 or below gives
            // enable false, but colour and height are still written.
            propertyMap.Add("enable", strikethrough.Thickness > 0);
            propertyMap.Add("color", strikethrough.Color);
            propertyMap.Add("height", strikethrough.Thickness);
            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this Shadow shadow)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            // Builds a colour visual whose mix colour, blur radius and cutout policy come straight
            // from the shadow.
            propertyMap.Add(DaliPropertyKey.Visual.Type, ColorVisualType);
            propertyMap.Add(DaliPropertyKey.ColorVisual.MixColor, shadow.Color);
            propertyMap.Add(DaliPropertyKey.ColorVisual.BlurRadius, shadow.BlurRadius);
            propertyMap.Add(DaliPropertyKey.ColorVisual.CutoutPolicy, (int)shadow.CutoutPolicy);

            // The transform map is added only when there is an offset or extra size. A shadow with
            // both at their defaults sends no transform at all.
            if (shadow.Offset != default(Point) || shadow.Extends != default(Size))
            {
                using var transformPropertyMap = Interop.PropertyMap.NewPropertyMap();
                // The offset policy is (1, 1) on both axes, and the offset and extra size are then
                // written as given.
                transformPropertyMap.Add(TransformOffsetPolicy, new Point(1.0f, 1.0f));
                transformPropertyMap.Add(TransformOffset, shadow.Offset);
                transformPropertyMap.Add(TransformExtraSize, shadow.Extends);
                transformPropertyMap.Add(TransformOrigin, AlignCenter);
                transformPropertyMap.Add(TransformAnchorPoint, AlignCenter);
                propertyMap.Add(DaliPropertyKey.Visual.Transform, transformPropertyMap);
            }

            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this InnerShadow shadow)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();

            propertyMap.Add(DaliPropertyKey.Visual.Type, ColorVisualType);
            // The fill stays transparent, and the shadow colour goes only to the borderline
            // written below.
            propertyMap.Add(DaliPropertyKey.ColorVisual.MixColor, Color.Transparent);
            propertyMap.Add(DaliPropertyKey.ColorVisual.BlurRadius, shadow.BlurRadius);
            propertyMap.Add(DaliPropertyKey.ColorVisual.CutoutPolicy, InnerShadowCutoutPolicy);
            Thickness p = shadow.Inset;
            // math is the largest inset plus twice (blur + 1). For example, insets left 10, right
            // 0, top 4, bottom 4 with blur 3 give 10 + (3 + 1) * 2 = 18.
            float math = Math.Max(p.Left, Math.Max(p.Right, Math.Max(p.Top, p.Bottom))) + (shadow.BlurRadius + 1.0f) * 2.0f;
            // Half the difference of opposite insets: for the example, ((10 - 0) / 2, (4 - 4) / 2)
            // = (5, 0).
            Point offset = new Point((p.Left - p.Right) * 0.5f, (p.Top - p.Bottom) * 0.5f);
            // For the example, math * 2 is 36, so the width is 36 - 10 - 0 - 6 = 20 and the height
            // is 36 - 4 - 4 - 6 = 22.
            Size size = new Size(math * 2.0f - p.Left - p.Right - shadow.BlurRadius * 2.0f, (math * 2.0f) - p.Top - p.Bottom - shadow.BlurRadius * 2.0f);

            using var transformPropertyMap = Interop.PropertyMap.NewPropertyMap();
            transformPropertyMap.Add(TransformOffsetPolicy, new Point(1.0f, 1.0f));
            transformPropertyMap.Add(TransformOffset, offset);
            transformPropertyMap.Add(TransformExtraSize, size);
            transformPropertyMap.Add(TransformOrigin, AlignCenter);
            transformPropertyMap.Add(TransformAnchorPoint, AlignCenter);
            propertyMap.Add(DaliPropertyKey.Visual.Transform, transformPropertyMap);
            propertyMap.Add(DaliPropertyKey.Visual.BorderlineColor, shadow.Color);
            propertyMap.Add(DaliPropertyKey.Visual.BorderlineOffset, -1.0f);
            // The borderline width is math itself, 18 in the example, so it grows with both the
            // largest inset and the blur.
            propertyMap.Add(DaliPropertyKey.Visual.BorderlineWidth, math);

            return propertyMap.ToValue();
        }

        private static readonly string s_widthPropertyName = "width";
        private static readonly string s_weightPropertyName = "weight";
        private static readonly string s_slantPropertyName = "slant";

        public static PropertyValueHandle ToValue(this FontStyle fontStyle)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();
            // Width and weight pass their enum names through PascalToCamel, while slant is only
            // lower-cased, so the three keys get different case handling.
            propertyMap.Set(s_widthPropertyName, fontStyle.Width.ToString().PascalToCamel());
            propertyMap.Set(s_weightPropertyName, fontStyle.Weight.ToString().PascalToCamel());
            propertyMap.Set(s_slantPropertyName, fontStyle.Slant.ToString().ToLowerInvariant());

            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this HiddenInputSetting setting)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();

            // Mode is always written. Duration, count and character are written only when set.
            propertyMap.Add(DaliPropertyKey.HiddenInputProperty.Mode, (int)setting.Mode);
            if (setting.ShowLastCharacterDuration.HasValue)
            {
                propertyMap.Add(DaliPropertyKey.HiddenInputProperty.ShowLastCharacterDuration, setting.ShowLastCharacterDuration.Value);
            }
            if (setting.Count.HasValue)
            {
                propertyMap.Add(DaliPropertyKey.HiddenInputProperty.SubstituteCount, setting.Count.Value);
            }
            if (setting.HiddenCharacter.HasValue)
            {
                propertyMap.Add(DaliPropertyKey.HiddenInputProperty.SubstituteCharacter, setting.HiddenCharacter.Value);
            }

            return propertyMap.ToValue();
        }

        public static PropertyValueHandle ToValue(this AutoFontSize autoSize)
        {
            using var propertyMap = Interop.PropertyMap.NewPropertyMap();

            // enable is always written, and the size keys follow only when enabled. A disabled
            // setting therefore gives a map holding just enable false.
            propertyMap.Set("enable", autoSize.Enabled);
            if (autoSize.Enabled)
            {
                propertyMap.Set("fontSizeType", "pixelSize");
                propertyMap.Set("minSize", autoSize.MinimumSize);
                propertyMap.Set("maxSize", autoSize.MaximumSize);
                propertyMap.Set("stepSize", autoSize.StepSize);
            }

            return propertyMap.ToValue();
        }

        // Common methods

        public static PropertyValueHandle ToValue(this Color color)
        {
            // Components go in R, G, B, A order.
            return Interop.PropertyValue.NewPropertyValueVector4Componentwise(color.R, color.G, color.B, color.A);
        }
        public static PropertyValueHandle ToValue(this Color color, bool useVector3)
        {
            // The Vector3 form drops alpha and keeps only R, G and B.
            if (useVector3)
            {
                return Interop.PropertyValue.NewPropertyValueVector3Componentwise(color.R, color.G, color.B);
            }
            return color.ToValue();
        }
        public static PropertyValueHandle ToValue(this CornerRadius value)
        {
            // The order runs clockwise from the top-left corner: top-left, top-right,
            // bottom-right, bottom-left.
            return Interop.PropertyValue.NewPropertyValueVector4Componentwise(value.TopLeft, value.TopRight, value.BottomRight, value.BottomLeft);
        }

        public static PropertyValueHandle ToValue(this int value)
        {
            return Interop.PropertyValue.NewPropertyValue(value);
        }

        public static PropertyValueHandle ToValue(this Size value)
        {
            // The third component is fixed at 1, so a size of 100 x 50 becomes (100, 50, 1).
            return Interop.PropertyValue.NewPropertyValueVector3Componentwise(value.Width, value.Height, 1F);
        }

        public static PropertyValueHandle ToValue(this Point value, bool useVector3 = false)
        {
            // The Vector3 form appends a z of 0. Otherwise only x and y are sent.
            if (useVector3)
            {
                return Interop.PropertyValue.NewPropertyValueVector3Componentwise(value.X, value.Y, 0F);
            }
            return Interop.PropertyValue.NewPropertyValueVector2Componentwise(value.X, value.Y);
        }

        public static PropertyValueHandle ToValue(this Rect value)
        {
            // Packed as (X, Y, Width, Height), not as two corners.
            return Interop.PropertyValue.NewPropertyValueVector4Componentwise(value.X, value.Y, value.Width, value.Height);
        }

        public static PropertyValueHandle ToValue(this Thickness value)
        {
            // Packed as left, right, top, bottom, a different order from the clockwise
            // CornerRadius layout.
            return Interop.PropertyValue.NewPropertyValueVector4Componentwise(value.Left, value.Right, value.Top, value.Bottom);
        }

        public static PropertyValueHandle ToRectangleValue(this Thickness value)
        {
            // The temporary native rectangle is disposed once the value has been built from it.
            using var rect = value.ToNativeRectangle();
            return Interop.PropertyValue.NewPropertyValueRect(rect);
        }

        public static PropertyValueHandle ToValue(this object value, bool useVector3 = false)
        {
            // The match is on the exact runtime type, so boxed enums, bool and double reach the
            // exception. A null value fails at GetType before any check.
            var valueType = value.GetType();
            if (valueType == typeof(int))
            {
                return ((int)value).ToValue();
            }
            if (valueType == typeof(float))
            {
                return ((float)value).ToValue();
            }
            if (valueType == typeof(string))
            {
                return ((string)value).ToValue();
            }
            if (valueType == typeof(Color))
            {
                return ((Color)value).ToValue();
            }
            else if (valueType == typeof(Point))
            {
                // Point is the only branch that forwards useVector3.
                return ((Point)value).ToValue(useVector3);
            }
            else if (valueType == typeof(Size))
            {
                return ((Size)value).ToValue();
            }
            if (valueType == typeof(Rect))
            {
                return ((Rect)value).ToValue();
            }
            if (valueType == typeof(Thickness))
            {
                return ((Thickness)value).ToValue();
            }
            if (valueType == typeof(CornerRadius))
            {
                return ((CornerRadius)value).ToValue();
            }
            throw new ArgumentException("Not supported type");
        }

        public static PropertyValueHandle ToValue(this float value)
        {
            return Interop.PropertyValue.NewPropertyValue(value);
        }

        public static PropertyValueHandle ToValue(this bool value)
        {
            return Interop.PropertyValue.NewPropertyValue(value);
        }

        public static PropertyValueHandle ToValue(this string value)
        {
            return Interop.PropertyValue.NewPropertyValueString(value);
        }

        public static int ToInt(this PropertyValueHandle handle)
        {
            // ToInt, ToFloat and ToStr return the out value directly without calling
            // CheckException, unlike the Vector4 readers below.
            Interop.PropertyValue.PropertyValueGet(handle, out int intValue);
            return intValue;
        }

        public static float ToFloat(this PropertyValueHandle handle)
        {
            Interop.PropertyValue.PropertyValueGet(handle, out float floatValue);
            return floatValue;
        }

        public static string ToStr(this PropertyValueHandle handle)
        {
            Interop.PropertyValue.GetString(handle, out string value);
            return value;
        }

        public static Color ToColor(this PropertyValueHandle handle)
        {
            // Fills a zeroed temporary Vector4, calls CheckException on the getter's result,
            // converts the vector, and disposes the temporary on return.
            using var vector4 = Factory.CreateVector4(0.0f, 0.0f, 0.0f, 0.0f);
            Interop.PropertyValue.GetVector4(handle, vector4).CheckException();
            return ((Vector4Handle)vector4).ToColor();
        }

        public static CornerRadius ToCornerRadius(this PropertyValueHandle handle)
        {
            // Same steps as ToColor, only converting the filled Vector4 to a CornerRadius.
            using var vector4 = Factory.CreateVector4(0.0f, 0.0f, 0.0f, 0.0f);
            Interop.PropertyValue.GetVector4(handle, vector4).CheckException();
            return ((Vector4Handle)vector4).ToCornerRadius();
        }
    }
}
