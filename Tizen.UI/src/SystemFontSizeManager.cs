/*
 * Keeps one process-wide font scale based on the system font size setting and applies it to
 * registered elements. The static constructor checks the setting once. If that check throws
 * NotSupportedException, the table stays empty, no change handler is attached, and
 * CurrentFontScale stays 1.0. Otherwise, on each system change the scale is recomputed, written to
 * every bound view that still exists, and then announced through FontScaleChanged.
 */
extern alias TizenSystem;
using System;
using System.Linq;
using System.Collections.Generic;
using TizenSystem::Tizen.System;

namespace Tizen.UI
{
    static public class SystemFontSizeManager
    {
        /// <summary>
        /// Holds view IDs rather than views, so the set keeps no view alive; stale IDs are removed
        /// later in UpdateSubscribers.
        /// </summary>
        static HashSet<uint> _subscribers = new HashSet<uint>();
        static Dictionary<SystemSettingsFontSize, float> _scaleTable = new Dictionary<SystemSettingsFontSize, float>();
        static WeakEventManager _fontScaleChanged = new WeakEventManager();
        public static float CurrentFontScale { get; private set; } = 1.0f;

        static SystemFontSizeManager()
        {
            try
            {
                _ = SystemSettings.FontSize;
                // This must be set before UpdateScaleTable runs, because that reads
                // SystemFontSize, which only queries the platform while this flag is true.
                IsSupportSystemFontSize = true;
            }
            catch (NotSupportedException)
            {
                IsSupportSystemFontSize = false;
                return;
            }

            UpdateScaleTable(new Dictionary<SystemSettingsFontSize, float>()
            {
                { SystemSettingsFontSize.Small, 0.87f }, //13px
                { SystemSettingsFontSize.Normal, 1.0f }, //15px
                { SystemSettingsFontSize.Large, 1.13f }, //17px
                { SystemSettingsFontSize.Huge, 1.26f }, //19px
                { SystemSettingsFontSize.Giant, 1.4f },  //21px
            });
            SystemSettings.FontSizeChanged += OnSystemFontSizeChanged;
        }
        static public bool IsSupportSystemFontSize { get; private set; }
        public static SystemSettingsFontSize SystemFontSize
        {
            get
            {
                if (IsSupportSystemFontSize)
                    return SystemSettings.FontSize;
                return SystemSettingsFontSize.Normal;
            }
        }

        public static event EventHandler FontScaleChanged
        {
            add
            {
                _fontScaleChanged.AddEventHandler(value, nameof(FontScaleChanged));
            }
            remove
            {
                _fontScaleChanged.RemoveEventHandler(value, nameof(FontScaleChanged));
            }
        }

        /// <summary>
        /// Merges entries into the table, overwriting matching keys and keeping the others, then
        /// recomputes CurrentFontScale; it does not update bound elements or raise
        /// FontScaleChanged.
        /// </summary>
        public static void UpdateScaleTable(IDictionary<SystemSettingsFontSize, float> table)
        {
            foreach (var entry in table)
            {
                _scaleTable[entry.Key] = entry.Value;
            }

            CurrentFontScale = GetScale(SystemFontSize);
        }

        /// <summary>
        /// With the default table, Large gives 1.13; a size that has no entry gives 1.0, which
        /// leaves text unscaled.
        /// </summary>
        public static float GetScale(SystemSettingsFontSize settingSize)
        {
            if (_scaleTable.TryGetValue(settingSize, out var scale))
            {
                return scale;
            }
            return 1.0f;
        }

        /// <summary>
        /// Only View elements are tracked for later changes; any other element gets the current
        /// scale once and is not updated afterwards.
        /// </summary>
        internal static void Bind(IFontSizeScale element)
        {
            if (element is View view)
                _subscribers.Add(view.ID);

            element.FontSizeScale = CurrentFontScale;
        }

        internal static void Unbind(IFontSizeScale element)
        {
            if (element is View view)
                _subscribers.Remove(view.ID);
            element.FontSizeScale = 1.0f;
        }

        private static void OnSystemFontSizeChanged(object sender, FontSizeChangedEventArgs e)
        {
            CurrentFontScale = GetScale(e.Value);
            UpdateSubscribers();

            _fontScaleChanged.HandleEvent(null, EventArgs.Empty, nameof(FontScaleChanged));
        }

        private static void UpdateSubscribers()
        {
            // Iterates over a copy because IDs are removed inside the loop. An ID whose view can
            // no longer be found, or no longer implements IFontSizeScale, is dropped.
            foreach (var viewId in _subscribers.ToList())
            {
                if (View.FindViewById(viewId) is View view && view is IFontSizeScale fontSizeScale)
                {
                    fontSizeScale.FontSizeScale = CurrentFontScale;
                }
                else
                {
                    _subscribers.Remove(viewId);
                }
            }
        }
    }
}
