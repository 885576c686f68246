using System.Runtime.CompilerServices;

namespace Tizen.UI.Components.Animations;

/// <summary>
/// Provides typed animation helpers.
/// </summary>
public static class TypedAnimationExtensions
{
    /// <summary>
    /// These strings name properties passed to CreateCustomValue. The compiler does not check them,
    /// so a typo still builds but targets another property or none. Each name serves both its To
    /// and By helper.
    /// </summary>
    private class DaliPropertyName
    {
        public const string ScaleX = "scaleX";
        public const string ScaleY = "scaleY";
        public const string PositionX = "positionX";
        public const string PositionY = "positionY";
        /// <summary>
        /// Width and height go through the separate "sizeWidth" and "sizeHeight" names. This lets
        /// one axis animate while the other keeps its current value.
        /// </summary>
        public const string Width = "sizeWidth";
        public const string Height = "sizeHeight";
        /// <summary>
        /// The multiplied colour (MultipliedColor) and the text colour of an IText view.
        /// </summary>
        public const string Color = "color";
        public const string TextColor = "textColor";
        /// <summary>
        /// CreateCustomValue maps this name to the renderer's corner squareness of the view.
        /// </summary>
        public const string CornerSquareness = "CornerSquareness";
        /// <summary>
        /// The blur radius, opacity and offset of the shadow that View.SetShadow sets.
        /// </summary>
        public const string BoxShadowBlurRadius = "boxShadowBlurRadius";
        public const string BoxShadowOpacity = "boxShadowOpacity";
        public const string BoxShadowOffset = "boxShadowOffset";
    }
    
    /// <summary>
    /// Initiated an animation that targets a specific view.
    /// (The targetView does not enter the disposal phase until the animation is destroyed.)
    /// </summary>
    public static TypedAnimationTargetBridge<T> Animate<T>(this Animation animation, T targetView) where T : View =>
        targetView is null ? throw new ArgumentNullException(nameof(targetView)) : new()
        {
            // The bridge only pairs the animation with one view. Every helper returns the
            // Animation, not the bridge. To animate a second property, call Animate again:
            // anim.Animate(v).OpacityTo(1f, 300).Animate(v).ScaleXTo(2f, 300) queues both on the
            // same animation.
            TypedAnimation = animation,
            TargetView = targetView
        };

    #region Typed animation functions

    /// <summary>
    /// Animates the color of the target view.
    /// </summary>
    public static Animation ColorTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Color destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Color, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the color of the target view relative to its current value.
    /// </summary>
    public static Animation ColorBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Color relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Color, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the opacity of the target view.
    /// </summary>
    public static Animation OpacityTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        // AnimateTo takes delay before duration, while these helpers take duration before delay.
        // Swapping the pair silently changes the timing. OpacityTo(0f, 300, delay: 100) waits 100
        // and then fades over 300.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateOpacityValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the opacity of the target view relative to its current value.
    /// </summary>
    public static Animation OpacityBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        // This is relative to the value when the animation plays. A view at opacity 0.4 with
        // relativeValue 0.3 ends at 0.7. A negative value fades it instead.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateOpacityValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }
    
    /// <summary>
    /// Animates the scaleX of the target view.
    /// </summary>
    public static Animation ScaleXTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        // Only the X scale is animated, so the Y scale keeps whatever value it has.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.ScaleX , destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the scaleX of the target view relative to its current value.
    /// </summary>
    public static Animation ScaleXBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        // This is relative to the current X scale. Calling it again on the same animation stacks
        // another offset.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.ScaleX , relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }
    
    /// <summary>
    /// Animates the scaleY of the target view.
    /// </summary>
    public static Animation ScaleYTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        // Only the Y scale is animated, so the X scale is left as it is.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.ScaleY , destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the scaleY of the target view relative to its current value.
    /// </summary>
    public static Animation ScaleYBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T: View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.ScaleY, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the scale of the target view.
    /// </summary>
    public static Animation ScaleTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Size destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Here Size carries two scale factors, not a pixel size. Width and height become the scale
        // factors for the two axes.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateScaleValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the scale of the target view relative to its current value.
    /// </summary>
    public static Animation ScaleBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Size relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // This is the relative form of the two-axis scale, with the same Size-as-factors
        // convention as ScaleTo.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateScaleValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the background color of the target view.
    /// </summary>
    public static Animation BackgroundColorTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Color destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Background colour uses its own typed value, not a custom property name.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateBackgroundColorValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the background color of the target view relative to its current value.
    /// </summary>
    public static Animation BackgroundColorBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Color relativeValue, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateBackgroundColorValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the X position of the target view.
    /// </summary>
    public static Animation PositionXTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Only X moves. Y stays where it is unless a PositionY helper is added to the same
        // animation.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.PositionX , destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the X position of the target view relative to its current value.
    /// </summary>
    public static Animation PositionXBy<T>(
        this TypedAnimationTargetBridge<T> target, 
        float relativeValue, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // A view at x 100 with relativeValue -20 ends at x 80. Y is unchanged.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.PositionX , relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the Y position of the target view.
    /// </summary>
    public static Animation PositionYTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Only Y moves, so X stays where it is.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.PositionY , destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the Y position of the target view relative to its current value.
    /// </summary>
    public static Animation PositionYBy<T>(
        this TypedAnimationTargetBridge<T> target, 
        float relativeValue, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.PositionY, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the position of the target view.
    /// </summary>
    public static Animation PositionTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Point destinationValue,
        int duration,
        AlphaFunction? alpha = null, 
        int delay = 0) where T : View
    {
        // The Point overload and the two-float overload below build the same position value. Keep
        // them in step when changing either one.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreatePositionValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the position of the target view.
    /// </summary>
    public static Animation PositionTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationX, float destinationY,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreatePositionValue(destinationX, destinationY), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the position of the target view relative to its current value.
    /// </summary>
    public static Animation PositionBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Point relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // A view at (100, 100) with PositionBy(10, -5) ends at (110, 95).
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreatePositionValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the position of the target view relative to its current value.
    /// </summary>
    public static Animation PositionBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeX, float relativeY,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreatePositionValue(relativeX, relativeY), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the width of the target view.
    /// </summary>
    public static Animation WidthTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Only the width changes, through "sizeWidth". Height stays as it is.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Width, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the width of the target view relative to its current value.
    /// </summary>
    public static Animation WidthBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue,
        int duration,
        AlphaFunction? alpha = null, 
        int delay = 0) where T : View
    {
        // A view 100 wide with relativeValue 20 ends 120 wide. A negative value shrinks it.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Width, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the height of the target view.
    /// </summary>
    public static Animation HeightTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue, 
        int duration, 
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // Only the height changes, through "sizeHeight". Width stays as it is.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Height, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the height of the target view relative to its current value.
    /// </summary>
    public static Animation HeightBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.Height, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the size of the target view.
    /// </summary>
    public static Animation SizeTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Size destinationValue,
        int duration,
        AlphaFunction? alpha = null, 
        int delay = 0) where T : View
    {
        // This sets both dimensions at once. Use WidthTo or HeightTo to leave one axis alone.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateSizeValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the size of the target view.
    /// </summary>
    public static Animation SizeTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationX, float destinationY,
        int duration,
        AlphaFunction? alpha = null, 
        int delay = 0) where T : View
    {
        // This builds the same value as the Size overload above, from separate floats.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateSizeValue(destinationX, destinationY), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the size of the target view relative to its current value.
    /// </summary>
    public static Animation SizeBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Size relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // A 100x50 view with a relative Size of (20, 0) ends at 120x50.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateSizeValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the size of the target view relative to its current value.
    /// </summary>
    public static Animation SizeBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeX, float relativeY,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateSizeValue(relativeX, relativeY), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the text color of the target view.
    /// </summary>
    public static Animation TextColorTo<T>(
        this TypedAnimationTargetBridge<T> target,
        Color destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View, IText
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.TextColor, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animates the text color of the target view relative to its current value.
    /// </summary>
    public static Animation TextColorBy<T>(
        this TypedAnimationTargetBridge<T> target,
        Color relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View, IText
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.TextColor, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the corner radius of the target view
    /// </summary>
    public static Animation CornerRadiusTo<T>(
        this TypedAnimationTargetBridge<T> target,
        CornerRadius destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        // All four corners animate toward the given CornerRadius together.
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCornerRadiusValue(destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the corner radius of the target view relative to its current value
    /// </summary>
    public static Animation CornerRadiusBy<T>(
        this TypedAnimationTargetBridge<T> target, 
        CornerRadius relativeValue, 
        int duration,
        AlphaFunction? alpha = null, 
        int delay = 0) where T : View
    {
        // This is relative to the current radius. Each corner adds its own component of
        // relativeValue.
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCornerRadiusValue(relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the corner squareness of the target view
    /// </summary>
    public static Animation CornerSquarenessTo<T>(
        this TypedAnimationTargetBridge<T> target,
        CornerRadius destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.CornerSquareness, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the corner squareness of the target view relative to its current value
    /// </summary>
    public static Animation CornerSquarenessBy<T>(
        this TypedAnimationTargetBridge<T> target,
        CornerRadius relativeValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.CornerSquareness, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow blur radius of the target view
    /// </summary>
    public static Animation BoxShadowBlurRadiusTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration, 
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowBlurRadius, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow blur radius of the target view relative to its current value
    /// </summary>
    public static Animation BoxShadowBlurRadiusBy<T>(
        this TypedAnimationTargetBridge<T> target,
        float relativeValue, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowBlurRadius, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow opacity of the target view
    /// </summary>
    public static Animation BoxShadowOpacityTo<T>(
        this TypedAnimationTargetBridge<T> target,
        float destinationValue,
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowOpacity, destinationValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow opacity of the target view relative to its current value
    /// </summary>
    public static Animation BoxShadowOpacityBy<T>(
        this TypedAnimationTargetBridge<T> target, 
        float relativeValue, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowOpacity, relativeValue), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow offset of the target view
    /// </summary>
    public static Animation BoxShadowOffsetTo<T>(
        this TypedAnimationTargetBridge<T> target, 
        float x, float y, 
        int duration, 
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateTo(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowOffset, new Point(x, y)), delay, duration, alpha);
        return target.TypedAnimation;
    }

    /// <summary>
    /// Animate the box shadow offset of the target view relative to its current value
    /// </summary>
    public static Animation BoxShadowOffsetBy<T>(
        this TypedAnimationTargetBridge<T> target, 
        float x, float y, 
        int duration,
        AlphaFunction? alpha = null,
        int delay = 0) where T : View
    {
        target.TypedAnimation.AnimateBy(target.TargetView, AnimatablePropertyValue.CreateCustomValue(DaliPropertyName.BoxShadowOffset, new Point(x, y)), delay, duration, alpha);
        return target.TypedAnimation;
    }
    #endregion
}

/// <summary>
/// This is a struct that provides methods for animating a view.
/// </summary>
public readonly struct TypedAnimationTargetBridge<T> where T : View
{
    /// <summary>
    /// Animation 
    /// </summary>
    public required Animation TypedAnimation {get; init; }

    /// <summary>
    /// Target View 
    /// </summary>
    public required T TargetView {get; init; }
}
