using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    /// <summary>
    /// A view that shows an image. Its properties go into an image visual map, which is applied
    /// to the view's image visual: at once when the map loads synchronously, otherwise once at the
    /// next layout pass, so several property changes make one visual.
    /// </summary>
    public class ImageView : View, IImage, IResourceReadySignalHandler
    {
        private ImageVisualMap _visualMap;
        private bool _needUpdateMap = false;
        /// <summary>
        /// Set by Measure and cleared when the measure is invalidated, as in TextView.
        /// </summary>
        private bool _measured = false;

        /// <summary>
        /// Creates an empty image view.
        /// </summary>
        public ImageView() : this(Interop.ImageView.New().CheckException(), true)
        {
        }

        protected ImageView(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
            StaticViewResourceSignal.Connect(Handle);
        }

        /// <summary>
        /// The image url; a relative path is resolved through ResourceManager.
        /// </summary>
        public string ResourceUrl
        {
            get => VisualMap.ResourceUrl;
            set => VisualMap.ResourceUrl = value;
        }

        public string AlphaMaskUrl
        {
            get => VisualMap.AlphaMaskUrl;
            set => VisualMap.AlphaMaskUrl = value;
        }

        public bool CropToMask
        {
            get => VisualMap.CropToMask;
            set => VisualMap.CropToMask = value;
        }

        /// <summary>
        /// Loads the image while the visual is made, so it is ready (and its visual applied) at
        /// once.
        /// </summary>
        public bool SynchronousLoading
        {
            get => VisualMap.SynchronousLoading;
            set => VisualMap.SynchronousLoading = value;
        }

        public FittingMode FittingMode
        {
            get => VisualMap.FittingMode;
            set => VisualMap.FittingMode = value;
        }

        /// <summary>
        /// A non-zero border makes the image a nine-patch.
        /// </summary>
        public Thickness Border
        {
            get => VisualMap.Border;
            set => VisualMap.Border = value;
        }

        /// <summary>
        /// The colour the image is multiplied with; default leaves the image as it is.
        /// </summary>
        public Color ImageMultipliedColor
        {
            get => VisualMap.MultipliedColor;
            set => VisualMap.MultipliedColor = value;
        }

        /// <summary>
        /// The image visual map, made by CreateImageVisualMap on first use.
        /// </summary>
        protected ImageVisualMap VisualMap
        {
            get
            {
                if (_visualMap == null)
                {
                    _visualMap = CreateImageVisualMap();
                    _visualMap.UpdateRequired += OnVisualMapUpdateRequired;
                }
                return _visualMap;
            }
        }

        /// <summary>
        /// Sets the space between the view's edges and the image.
        /// </summary>
        public void SetImagePadding(Thickness padding)
        {
            using var value = padding.ToValue();
            DaliProperty.Set(this, DaliPropertyKey.View.PADDING, value);
            SendMeasureInvalidatedIfNeed();
        }

        /// <summary>
        /// Plays an animated image.
        /// </summary>
        public virtual void Play()
        {
            DoAction(DaliPropertyKey.ImageView.IMAGE, Interop.AnimatedImageView.AnimatedImageVisualActionPlayGet());
        }

        /// <summary>
        /// Stops an animated image.
        /// </summary>
        public virtual void Stop()
        {
            DoAction(DaliPropertyKey.ImageView.IMAGE, Interop.AnimatedImageView.AnimatedImageVisualActionStopGet());
        }

        /// <summary>
        /// Pauses an animated image.
        /// </summary>
        public virtual void Pause()
        {
            DoAction(DaliPropertyKey.ImageView.IMAGE, Interop.AnimatedImageView.AnimatedImageVisualActionPauseGet());
        }

        /// <inheritdoc/>
        public override Size Measure(float availableWidth, float availableHeight)
        {
            _measured = true;
            if (DesiredWidth.IsExplicitSet() && DesiredHeight.IsExplicitSet())
            {
                return new Size(DesiredWidth, DesiredHeight);
            }

            // An unset side takes the image's natural size, limited by the available space.
            Size naturalSize = NaturalSize;
            return new Size(
                DesiredWidth.IsExplicitSet() ? DesiredWidth : Math.Min(availableWidth, naturalSize.Width),
                DesiredHeight.IsExplicitSet() ? DesiredHeight : Math.Min(availableHeight, naturalSize.Height));
        }

        /// <summary>
        /// Creates the visual map; override to use a map of another visual type.
        /// </summary>
        protected virtual ImageVisualMap CreateImageVisualMap()
        {
            return new ImageVisualMap();
        }

        /// <summary>
        /// Writes the visual map to the view's image visual.
        /// </summary>
        protected virtual void UpdateImageMap()
        {
            using var value = VisualMap.Handle.ToValue();
            DaliProperty.Set(this, DaliPropertyKey.ImageView.IMAGE, value);
        }

        /// <summary>
        /// Called when a property of the visual map changed.
        /// </summary>
        protected virtual void OnVisualMapUpdateRequired(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (VisualMap.SynchronousLoading)
            {
                Update();
            }
            else
            {
                SetNeedUpdateMap();
            }
        }

        /// <summary>
        /// Called when the image resource is loaded.
        /// </summary>
        protected virtual void OnResourceLoad()
        {
        }

        /// <summary>
        /// Applies the visual map now.
        /// </summary>
        protected void Update()
        {
            _needUpdateMap = false;
            UpdateImageMap();
            SendMeasureInvalidatedIfNeed();
        }

        /// <summary>
        /// Applies the visual map once at the next layout pass.
        /// </summary>
        protected void SetNeedUpdateMap()
        {
            if (_needUpdateMap)
            {
                return;
            }

            _needUpdateMap = true;
            ProcessorController.Instance.LayoutIterationOnce += OnLayoutIterationOnce;
            ProcessorController.Instance.Awake();
        }

        /// <summary>
        /// Makes the visual again from the map, for example after the token values it uses
        /// changed.
        /// </summary>
        protected void Refresh()
        {
            Update();
        }

        protected void SendMeasureInvalidatedIfNeed()
        {
            if (_measured && (!DesiredWidth.IsExplicitSet() || !DesiredHeight.IsExplicitSet()))
            {
                SendMeasureInvalidated();
            }
        }

        protected override void OnMeasureInvalidatedOverride()
        {
            base.OnMeasureInvalidatedOverride();
            _measured = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                StaticViewResourceSignal.Disconnect(Handle);
                ProcessorController.Instance.LayoutIterationOnce -= OnLayoutIterationOnce;
                if (_visualMap != null)
                {
                    _visualMap.UpdateRequired -= OnVisualMapUpdateRequired;
                    _visualMap.Dispose();
                    _visualMap = null;
                }
            }

            base.Dispose(disposing);
        }

        private void OnLayoutIterationOnce(object sender, EventArgs e)
        {
            // Skipped when Update ran in between or the view is gone.
            if (_needUpdateMap && !IsDisposed)
            {
                Update();
            }
        }

        void IResourceReadySignalHandler.OnResourceReadySignal(IntPtr view)
        {
            if (!IsDisposed)
            {
                OnResourceLoad();
            }
        }
    }
}
