using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components.Material;

public class Image : ImageView
{
    public Image() : this(string.Empty)
    {
    }

    public Image(string resourceUrl) : this(resourceUrl, Interop.ImageView.New().CheckException())
    {
    }

    protected Image(string resourceUrl, nint handle) : base(handle, true)
    {
        if (!string.IsNullOrEmpty(resourceUrl))
            ResourceUrl = resourceUrl;
    }

    #region VisualProperties

    private static readonly PropertySetter<Image, Color> s_imageMultifliedColorSetter =
           new(nameof(ImageMultipliedColor), (o, v) => o.ImageMultipliedColor = v);

    #endregion

    public void SetPixelArea(Rect area)
    {
        VisualMap.SetPixelArea(area);
    }

    public void SetMaskingMode(ImageMaskingMode mode)
    {
        VisualMap.SetMaskingMode(mode);
    }

    protected override void OnVisualMapUpdateRequired(object sender, EventArgs e)
    {
        // Returning early keeps a disposed image from touching its native visual.
        if (IsDisposed)
        {
            return;
        }

        // In-memory or buffer sources, and maps that load synchronously (LottieImage), must be
        // built at once; other sources are only marked to update later.
        if (SynchronousVisualCreationRequired || VisualMap.SynchronousLoading)
        {
            Update();
        }
        else
        {
            SetNeedUpdateMap();
        }
    }

    private bool SynchronousVisualCreationRequired
    {
        get
        {
            if (string.IsNullOrEmpty(ResourceUrl))
            {
                return false;
            }
            if (ResourceUrl.StartsWith("dali://") || ResourceUrl.StartsWith("enbuf://"))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(AlphaMaskUrl))
            {
                if (AlphaMaskUrl.StartsWith("dali://") || AlphaMaskUrl.StartsWith("enbuf://"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
