/*
 * Describes an image background for a property map. The URL is resolved through
 * ResourceManager.GetPath, and both wrap modes are always written. Pixel area, release policy and
 * synchronous loading are written only when set and are otherwise left out of the map.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class ImageBackground : Background
{
    public string Url { get; set; }
    public Rect? PixelArea { get; set; }
    public ImageWrapMode WrapModeU { get; set; }
    public ImageWrapMode WrapModeV { get; set; }
    public ImageReleasePolicy? ReleasePolicy { get; set; }
    public bool? SynchronousLoading { get; set; }

    public override void BuildPropertyMap(PropertyMapHandle map)
    {
        base.BuildPropertyMap(map);
        map.Set(DaliPropertyKey.Visual.Type, (int)VisualType.Image);
        map.Set(DaliPropertyKey.ImageVisualProperty.URL, ResourceManager.GetPath(Url));
        if(PixelArea.HasValue)
        {
            map.Set(DaliPropertyKey.ImageVisualProperty.PixelArea, PixelArea.Value);
        }
        map.Set(DaliPropertyKey.ImageVisualProperty.WrapModeU, (int)WrapModeU);
        map.Set(DaliPropertyKey.ImageVisualProperty.WrapModeV, (int)WrapModeV);
        if (ReleasePolicy.HasValue)
        {
            map.Set(DaliPropertyKey.ImageVisualProperty.ReleasePolicy, (int)ReleasePolicy.Value);
        }
        if (SynchronousLoading.HasValue)
        {
            map.Set(DaliPropertyKey.ImageVisualProperty.SynchronousLoading, SynchronousLoading.Value);
        }
    }
}
