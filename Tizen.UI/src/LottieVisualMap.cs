/*
 * Image visual map whose Visual.Type is overwritten with 12 after the base constructor runs.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    public class LottieVisualMap : ImageVisualMap
    {
        public LottieVisualMap() : base()
        {
            Handle.Set(DaliPropertyKey.Visual.Type, 12);
        }
    }
}
