/*
 * Declares the native calls for a shape. New returns the shape's handle, and every other call
 * takes that handle as its first argument. ResetPath, the Add calls and Close build the path,
 * while the Set calls choose its fill and stroke paints and its stroke style. Colours are passed
 * as Vector4Handle, gradients as raw nint handles, and fill rule, cap and join as plain ints.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        /// <summary>
        /// Path commands append to the shape's path; paint setters replace the previous value.
        /// </summary>
        internal static class Shape
        {
            /// <summary>
            /// The Shape base class passes the handle returned here to Drawable with ownsHandle set
            /// to true.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_New")]
            public static extern nint New();

            /// <summary>
            /// Clears the commands already appended so that the path can be rebuilt. Without this
            /// call, new commands are added after the old path.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_ResetPath")]
            public static extern void ResetPath(nint shape);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddMoveTo")]
            public static extern void AddMoveTo(nint shape, float x, float y);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddLineTo")]
            public static extern void AddLineTo(nint shape, float x, float y);

            /// <summary>
            /// The six floats come in this order: first control point, second control point, then
            /// end point, each given as x followed by y.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddCubicTo")]
            public static extern void AddCubicTo(nint shape, float controlPoint1X, float controlPoint1Y, float controlPoint2X, float controlPoint2Y, float endPointX, float endPointY);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddArc")]
            public static extern void AddArc(nint shape, float x, float y, float radius, float startAngle, float sweep, bool closed);

            /// <summary>
            /// Also used for circles, with both radii equal.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddCircle")]
            public static extern void AddCircle(nint shape, float centerX, float centerY, float radiusX, float radiusY);

            /// <summary>
            /// The rectangle is given as x, y, width and height, followed by the two radii radiusX
            /// and radiusY.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_AddRect")]
            public static extern void AddRect(nint shape, float x, float y, float width, float height, float radiusX, float radiusY);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_Close")]
            public static extern void Close(nint shape);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetFillColor")]
            public static extern void SetFillColor(nint shape, Vector4Handle color);

            /// <summary>
            /// Takes the gradient's native handle, so a linear or a radial gradient handle can be
            /// passed here, and the same handle can also go to SetStrokeGradient.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetFillGradient")]
            public static extern void SetFillGradient(nint shape, nint gradient);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetFillRule")]
            public static extern void SetFillRule(nint shape, int fillRule);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeColor")]
            public static extern void SetStrokeColor(nint shape, Vector4Handle color);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeGradient")]
            public static extern void SetStrokeGradient(nint shape, nint gradient);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeWidth")]
            public static extern void SetStrokeWidth(nint shape, float width);

            /// <summary>
            /// Takes a StrokeCap value cast to int, so Round arrives as 1 and Square as 2, as that
            /// enum declares.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeCap")]
            public static extern void SetStrokeCap(nint shape, int strokeCap);

            /// <summary>
            /// Takes a StrokeJoin value cast to int, so Round arrives as 1 and Bevel as 2.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeJoin")]
            public static extern void SetStrokeJoin(nint shape, int strokeJoin);

            /// <summary>
            /// The native side copies count floats out of the array during the call.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shape_SetStrokeDash")]
            public static extern void SetStrokeDash(nint shape, float[] dashPattern, uint count);
        }
    }
}
