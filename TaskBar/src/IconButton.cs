/*
 * A clickable button with a centered icon whose transparent background fades to half-opaque white
 * over 100 ms while pressed and back to transparent on release. Each handler clears the shared
 * animation before starting its own, so a quick press and release don't run both fades at once.
 */
using Tizen.UI.Components;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace TaskBar
{
    internal class IconButton : Clickable
    {
        private Animation _animation;

        public IconButton(ImageView icon)
        {
            _animation = new Animation();

            BackgroundColor = Color.White.WithAlpha(0);

            Body = new AbsoluteLayout()
            {
                icon.LayoutBounds(0.5f, 0.5f).LayoutFlags(AbsoluteLayoutFlags.PositionProportional)
            };
        }

        protected override bool OnPressed(KeyDeviceClass device)
        {
            _animation.Clear();
            _animation.AnimateTo(this, AnimatablePropertyValue.CreateBackgroundColorValue(Color.White.WithAlpha(0.5f)), 0, 100);
            _animation.Play();
            return base.OnPressed(device);
        }

        protected override bool OnReleased(KeyDeviceClass device)
        {
            _animation.Clear();
            _animation.AnimateTo(this, AnimatablePropertyValue.CreateBackgroundColorValue(Color.White.WithAlpha(0f)), 0, 100);
            _animation.Play();
            return base.OnReleased(device);
        }
    }
}
