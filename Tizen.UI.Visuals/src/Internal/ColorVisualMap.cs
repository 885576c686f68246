using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals.Internal
{
    /// <summary>
    /// Describes a color visual: a rounded rectangle of one color, optionally blurred.
    /// </summary>
    public class ColorVisualMap : RoundedVisualMap
    {
        private float _blurRadius;
        private VisualCutoutPolicy _cutoutPolicy;

        public ColorVisualMap()
        {
            Handle.Set(DaliPropertyKey.Visual.Type, (int)VisualType.Color);
        }

        /// <summary>
        /// Gets or sets the blur radius of the visual.
        /// </summary>
        public float BlurRadius
        {
            get => _blurRadius;
            set
            {
                _blurRadius = value;
                Handle.Set(DaliPropertyKey.ColorVisual.BlurRadius, value);
                SendUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets which part of the visual the owner view cuts out.
        /// </summary>
        public VisualCutoutPolicy CutoutPolicy
        {
            get => _cutoutPolicy;
            set
            {
                _cutoutPolicy = value;
                Handle.Set(DaliPropertyKey.ColorVisual.CutoutPolicy, (int)value);
                SendUpdateRequired();
            }
        }
    }
}
