/*
 * Holds corner and borderline settings for a visual map and keeps each one in two places: the
 * setter stores the value in a private field and also writes it into Handle under its visual
 * property key. The DirectUpdate methods read those cached fields, not Handle. Each builds a
 * short-lived property map and pushes it to an existing native visual object through
 * UpdateVisualPropertyMap, so a visual that already exists can take one new setting without
 * rebuilding the whole map.
 */
using System;
using Tizen.UI;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals.Internal
{
    public abstract class RoundedVisualMap : VisualMap
    {
        private CornerRadius _cornerRadius;
        private CornerRadius _cornerSquareness;
        private float _borderlineWidth;
        /// <summary>
        /// Border color starts as black; every other field keeps its type's default until a setter
        /// runs.
        /// </summary>
        private Color _borderlineColor = Color.Black;
        private float _bordelineOffset;

        /// <summary>
        /// Gets or sets the radius of the rounded corners.
        /// </summary>
        /// Can be relative [0, 1] or absolute value.
        public CornerRadius CornerRadius
        {
            get => _cornerRadius;
            set
            {
                _cornerRadius = value;
                // The policy key records how the radius is read: 0 for a relative value in [0, 1],
                // 1 for an absolute one; both keys are rewritten on every set.
                Handle.Set(DaliPropertyKey.Visual.CornerRadiusPolicy, value.IsRelative ? 0 : 1);
                Handle.Set(DaliPropertyKey.Visual.CornerRadius, value);
            }
        }

        /// <summary>
        /// Gets or sets the squareness of the corners of the rounded corner rectangle.
        /// </summary>
        public CornerRadius CornerSquareness
        {
            get => _cornerSquareness;
            set
            {
                _cornerSquareness = value;
                Handle.Set(DaliPropertyKey.Visual.CornerSquareness, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the border line.
        /// </summary>
        public float BorderlineWidth
        {
            get => _borderlineWidth;
            set
            {
                _borderlineWidth = value;
                Handle.Set(DaliPropertyKey.Visual.BorderlineWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the border line.
        /// </summary>
        public Color BorderlineColor
        {
            get => _borderlineColor;
            set
            {
                _borderlineColor = value;
                Handle.Set(DaliPropertyKey.Visual.BorderlineColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the offset of the border line.
        /// </summary>
        public float BorderlineOffset
        {
            get => _bordelineOffset;
            set
            {
                _bordelineOffset = value;
                Handle.Set(DaliPropertyKey.Visual.BorderlineOffset, value);
            }
        }

        /// <summary>
        /// Sends radius and policy in one map, using the same 0/1 rule as the setter, so the native
        /// visual gets both together; the map is disposed when the method returns.
        /// </summary>
        internal void DirectUpdateCornerRadius(nint visualObject)
        {
            using PropertyMapHandle map = Tizen.UI.Interop.PropertyMap.NewPropertyMap();
            map.Set(DaliPropertyKey.Visual.CornerRadius, _cornerRadius);
            map.Set(DaliPropertyKey.Visual.CornerRadiusPolicy, _cornerRadius.IsRelative ? 0 : 1);
            Interop.VisualObject.UpdateVisualPropertyMap(visualObject, map);
        }

        /// <summary>
        /// Like the other DirectUpdate methods, this sends a single key, taken from the last value
        /// given to the matching setter.
        /// </summary>
        internal void DirectUpdateCornerSquareness(nint visualObject)
        {
            using PropertyMapHandle map = Tizen.UI.Interop.PropertyMap.NewPropertyMap();
            map.Set(DaliPropertyKey.Visual.CornerSquareness, _cornerSquareness);
            Interop.VisualObject.UpdateVisualPropertyMap(visualObject, map);
        }

        internal void DirectUpdateBorderlineWidth(nint visualObject)
        {
            using PropertyMapHandle map = Tizen.UI.Interop.PropertyMap.NewPropertyMap();
            map.Set(DaliPropertyKey.Visual.BorderlineWidth, _borderlineWidth);
            Interop.VisualObject.UpdateVisualPropertyMap(visualObject, map);
        }

        internal void DirectUpdateBorderlineColor(nint visualObject)
        {
            using PropertyMapHandle map = Tizen.UI.Interop.PropertyMap.NewPropertyMap();
            map.Set(DaliPropertyKey.Visual.BorderlineColor, _borderlineColor);
            Interop.VisualObject.UpdateVisualPropertyMap(visualObject, map);
        }

        /// <summary>
        /// Reads _bordelineOffset, the field BorderlineOffset writes, so the value set through the
        /// property is what reaches the visual.
        /// </summary>
        internal void DirectUpdateBorderlineOffset(nint visualObject)
        {
            using PropertyMapHandle map = Tizen.UI.Interop.PropertyMap.NewPropertyMap();
            map.Set(DaliPropertyKey.Visual.BorderlineOffset, _bordelineOffset);
            Interop.VisualObject.UpdateVisualPropertyMap(visualObject, map);
        }
    }
}
