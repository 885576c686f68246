/*
 * Converts in both directions between managed value types (Color, CornerRadius, Rect, Point, Size,
 * Thickness, angles) and native vector, rectangle, pair and angle handles. Outbound values go
 * through Factory, which returns ObjectPool wrappers, or are written into an existing handle with
 * SetValue. Inbound values are read one component at a time with the Interop getters.
 * CheckException turns a pending SWIG exception into an InvalidOperationException and can be
 * appended after a native call. Small maps also turn rotation axes into unit vectors and render
 * notification keys into property indices.
 */
namespace Tizen.UI.NativeHandle
{
    using System;
    using System.Runtime.CompilerServices;
    using Tizen.UI.Internal;
    public static class NativeHandleExtensions
    {
        /// <summary>
        /// For a token color with a loaded ColorTable, the entry under color.Id is looked up and
        /// passed to CalculateTokenAlpha, whose result replaces color before conversion; otherwise
        /// R, G, B, A go out as stored.
        /// </summary>
        public static ObjectPool<Vector4Handle> ToNative(this Color color)
        {
            if (color.IsToken && TokenManager.ColorTable != null)
            {
                TokenManager.ColorTable.TryGetValue(color.Id, out Color resolvedColor);
                color = color.CalculateTokenAlpha(resolvedColor);
            }
            return Factory.CreateVector4(color.R, color.G, color.B, color.A);
        }
        /// <summary>
        /// Corners are packed into x, y, z, w as TopLeft, TopRight, BottomRight, BottomLeft, the
        /// same order ToCornerRadius reads them back.
        /// </summary>
        public static ObjectPool<Vector4Handle> ToNative(this CornerRadius value)
        {
            return Factory.CreateVector4(value.TopLeft, value.TopRight, value.BottomRight, value.BottomLeft);
        }
        public static ObjectPool<Vector4Handle> ToNative(this Rect value)
        {
            return Factory.CreateVector4(value.X, value.Y, value.Width, value.Height);
        }
        /// <summary>
        /// Overwrites the given handle in place instead of allocating and returns that same handle;
        /// unlike the pooled overload, token colors are not resolved here.
        /// </summary>
        public static Vector4Handle ToNative(this Color color, Vector4Handle vector)
        {
            vector.SetValue(color.R, color.G, color.B, color.A);
            return vector;
        }
        /// <summary>
        /// Each side is cast to int, truncating toward zero, so 2.9 becomes 2 and -2.9 becomes -2;
        /// the sides go out in the order Left, Right, Bottom, Top.
        /// </summary>
        public static NativeHandle.RectangleHandle ToNativeRectangle(this Thickness rect) => Interop.Rectangle.NewRectangle((int)rect.Left, (int)rect.Right, (int)rect.Bottom, (int)rect.Top);
        /// <summary>
        /// Truncated the same way, so a Rect of (10.5, 4.2, 99.9, 20.0) becomes (10, 4, 99, 20).
        /// </summary>
        public static NativeHandle.RectangleHandle ToNativeRectangle(this Rect rect) => Interop.Rectangle.NewRectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
        public static ObjectPool<Vector2Handle> ToNative(this Point value)
        {
            return Factory.CreateVector2(value.X, value.Y);
        }
        public static ObjectPool<Vector2Handle> ToNative(this Size value)
        {
            return Factory.CreateVector2(value.Width, value.Height);
        }
        public static Point ToPoint(this Vector2Handle value)
        {
            var x = global::Tizen.UI.Interop.Vector2.XGet(value);
            var y = global::Tizen.UI.Interop.Vector2.YGet(value);
            return new Point(x, y);
        }
        /// <summary>
        /// Only x and y are read; the z component is dropped.
        /// </summary>
        public static Point ToPoint(this Vector3Handle value)
        {
            var x = Interop.Vector3.XGet(value);
            var y = Interop.Vector3.YGet(value);
            return new Point(x, y);
        }
        public static Color ToColor(this Vector4Handle vector)
        {
            var r = Interop.Vector4.RGet(vector);
            var g = Interop.Vector4.GGet(vector);
            var b = Interop.Vector4.BGet(vector);
            var a = Interop.Vector4.AGet(vector);
            return Color.FromRgba(r, g, b, a);
        }
        public static Color ToColor(this ObjectPool<Vector4Handle> vector)
        {
            return ToColor(vector.Value);
        }
        public static CornerRadius ToCornerRadius(this ObjectPool<Vector4Handle> vector)
        {
            return ToCornerRadius(vector.Value);
        }
        public static CornerRadius ToCornerRadius(this Vector4Handle vector)
        {
            var topLeft = Interop.Vector4.XGet(vector);
            var topRight = Interop.Vector4.YGet(vector);
            var bottomRight = Interop.Vector4.ZGet(vector);
            var bottomLeft = Interop.Vector4.WGet(vector);
            return new CornerRadius(topLeft, topRight, bottomLeft, bottomRight);
        }
        /// <summary>
        /// Only x and y are read, as Width and Height; z is ignored.
        /// </summary>
        public static Size ToSize(this Vector3Handle vector)
        {
            return new Size(Interop.Vector3.XGet(vector), Interop.Vector3.YGet(vector));
        }
        public static Rect ToRect(this Vector4Handle vector)
        {
            return new Rect(Interop.Vector4.XGet(vector), Interop.Vector4.YGet(vector), Interop.Vector4.ZGet(vector), Interop.Vector4.WGet(vector));
        }
        /// <summary>
        /// The math runs in double and is narrowed to float, so 90 degrees gives 90 × π / 180 ≈
        /// 1.5707964f, which is wrapped in a new native radian handle.
        /// </summary>
        public static RadianHandle DegreeToRadian(this float degree)
        {
            return Interop.Radian.NewRadian((float)(degree * Math.PI / 180.0));
        }
        /// <summary>
        /// 57.295776f is 180 / π as a float, so π radians gives about 180 degrees; the result is a
        /// plain float, not a handle.
        /// </summary>
        public static float RadianToDegree(this float radians)
        {
            return 57.295776f * radians;
        }
        /// <summary>
        /// No unit conversion happens here: the float goes as-is into a new native degree handle.
        /// </summary>
        public static DegreeHandle ToNative(this float degree)
        {
            return Interop.Degree.NewDegree(degree);
        }
        /// <summary>
        /// X, Y and Z map to the matching unit vectors; any other enum value falls through to the
        /// default branch and yields (1, 1, 1).
        /// </summary>
        internal static ObjectPool<Vector3Handle> ToVector(this RotationAxis axis)
        {
            switch (axis)
            {
                case RotationAxis.X:
                    return Factory.CreateVector3(1.0f, 0.0f, 0.0f);
                case RotationAxis.Y:
                    return Factory.CreateVector3(0.0f, 1.0f, 0.0f);
                case RotationAxis.Z:
                    return Factory.CreateVector3(0.0f, 0.0f, 1.0f);
                default:
                    return Factory.CreateVector3(1.0f, 1.0f, 1.0f);
            }
        }
        /// <summary>
        /// Converts a PascalCase string to camelCase.
        /// Example: "WidthRequest" -> "widthRequest"
        /// </summary>
        /// <param name="value">The input string to convert.</param>
        /// <returns>The converted camelCase string.</returns>
        internal static string PascalToCamel(this string value)
        {
            // Null and the empty string are returned unchanged, so value[0] is only read when at
            // least one character exists.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // The lowered char becomes a one-element span over the local, and Concat joins it with
            // the rest of value into a single new string; "X" yields "x" because AsSpan(1) is
            // empty.
            var first = char.ToLowerInvariant(value[0]);
            return string.Concat(new ReadOnlySpan<char>(in first), value.AsSpan(1));
        }
        /// <summary>
        /// check swig pending exception
        /// </summary>
        /// <typeparam name="T">the target type</typeparam>
        /// <param name="v">target instance</param>
        /// <returns>the target instance</returns>
        /// <exception cref="System.InvalidOperationException">if ensure pending exception</exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T CheckException<T>(this T v)
        {
            // Returning v unchanged lets this be appended to an expression, so a native result
            // passes through only when no SWIG exception is pending; otherwise the retrieved
            // exception becomes the InnerException.
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw new InvalidOperationException("FATAL: get Exception", NDalicPINVOKE.SWIGPendingException.Retrieve());
            }
            else
            {
                return v;
            }
        }
        /// <summary>
        /// check swig pending exception
        /// </summary>
        /// <exception cref="InvalidOperationException">if ensure pending exception</exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void CheckException()
        {
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw new InvalidOperationException("FATAL: get Exception", NDalicPINVOKE.SWIGPendingException.Retrieve());
            }
        }
        /// <summary>
        /// Each component goes through its own native setter in x, y, z, w order; the Vector2 and
        /// Vector3 overloads below follow the same pattern.
        /// </summary>
        internal static void SetValue(this Vector4Handle vector, float x, float y, float z, float w)
        {
            global::Tizen.UI.Interop.Vector4.XSet(vector, x);
            global::Tizen.UI.Interop.Vector4.YSet(vector, y);
            global::Tizen.UI.Interop.Vector4.ZSet(vector, z);
            global::Tizen.UI.Interop.Vector4.WSet(vector, w);
        }
        internal static void SetValue(this Vector2Handle vector, float x, float y)
        {
            global::Tizen.UI.Interop.Vector2.XSet(vector, x);
            global::Tizen.UI.Interop.Vector2.YSet(vector, y);
        }
        internal static void SetValue(this Vector3Handle vector, float x, float y, float z)
        {
            global::Tizen.UI.Interop.Vector3.XSet(vector, x);
            global::Tizen.UI.Interop.Vector3.YSet(vector, y);
            global::Tizen.UI.Interop.Vector3.ZSet(vector, z);
        }
        /// <summary>
        /// ScreenPosition maps to the world position index; any unlisted key falls back to the
        /// opacity index, the same as Opacity.
        /// </summary>
        internal static int ToPropertyIndex(this RenderNotificationKey key)
        {
            return key switch
            {
                RenderNotificationKey.Size => DaliPropertyKey.View.SIZE,
                RenderNotificationKey.Position => DaliPropertyKey.View.POSITION,
                RenderNotificationKey.ScreenPosition => DaliPropertyKey.View.WorldPosition,
                RenderNotificationKey.Scale => DaliPropertyKey.View.SCALE,
                RenderNotificationKey.WorldScale => DaliPropertyKey.View.WorldScale,
                RenderNotificationKey.Opacity => DaliPropertyKey.View.OPACITY,
                _ => DaliPropertyKey.View.OPACITY,
            };
        }
        internal static Point ToPoint(this Int32PairHandle handle)
        {
            return new Point(Interop.Int32Pair.GetX(handle), Interop.Int32Pair.GetY(handle));
        }
        /// <summary>
        /// The int casts truncate toward zero, so (3.7, -1.2) becomes the pair (3, -1).
        /// </summary>
        internal static Int32PairHandle ToInt32Pair(this Point point)
        {
            return Interop.Int32Pair.NewInt32Pair((int)point.X, (int)point.Y);
        }
        internal static Size ToSize(this UInt16PairHandle handle)
        {
            return new Size(Interop.Uint16Pair.GetX(handle), Interop.Uint16Pair.GetY(handle));
        }
    }
}
