/*
 * Keeps a native property map that describes a visual and tells listeners through UpdateRequired
 * whenever it changes. Color and opacity are written into that map at once. Position, size,
 * alignment, size modifiers and proportional flags are only stored in fields, and changing them
 * marks the transform dirty. A caller must then invoke UpdateTransformMap to copy those values
 * into a second map and attach it to the main one, so transform changes reach the native map only
 * after that call.
 */
using System;
using Tizen.UI.Interop;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
namespace Tizen.UI.Visuals.Internal;
public abstract class VisualMap : IDisposable
{
	private bool _disposed;
	private float _x;
	private float _y;
	private float _modifyWidth;
	private float _modifyHeight;
	private Color _color = Color.White;
	private float _width = 1f;
	private float _height = 1f;
	private VisualAlign _origin = VisualAlign.TopBegin;
	private VisualAlign _pivotPoint = VisualAlign.TopBegin;
	private TransformFlags _transformFlags = TransformFlags.All;
	public event EventHandler UpdateRequired;
	public NativeHandle.PropertyMapHandle Handle { get; private set; }
	private NativeHandle.PropertyMapHandle TransformMap { get; set; }
	public Color Color
	{
		get { return _color; }
		set
		{
			_color = value;
			// Both the mix color and the opacity key are written, with opacity taken from the
			// color's alpha, so the two native entries stay in step.
			Handle.Set(DaliPropertyKey.Visual.MixColor, value);
			Handle.Set(DaliPropertyKey.Visual.Opacity, value.ToRawColor().A);
			NativeHandleExtensions.CheckException();
			SendUpdateRequired();
		}
	}
	public float Opacity
	{
		get { return _color.ToRawColor().A; }
		set
		{
			Handle.Set(DaliPropertyKey.Visual.Opacity, value);
			// The cached color takes the new alpha, so this getter and the Color getter return
			// matching values.
			_color = _color.WithAlpha(value);
			SendUpdateRequired();
		}
	}
	public float X
	{
		get
		{
			return _x;
		}
		set
		{
			_x = value;
			SendTransformUpdateRequired();
		}
	}
	public float Y
	{
		get
		{
			return _y;
		}
		set
		{
			_y = value;
			SendTransformUpdateRequired();
		}
	}
	public float Width
	{
		get
		{
			return _width;
		}
		set
		{
			_width = value;
			SendTransformUpdateRequired();
		}
	}
	public float Height
	{
		get
		{
			return _height;
		}
		set
		{
			_height = value;
			SendTransformUpdateRequired();
		}
	}
	public VisualAlign Origin
	{
		get
		{
			return _origin;
		}
		set
		{
			_origin = value;
			SendTransformUpdateRequired();
		}
	}
	public VisualAlign PivotPoint
	{
		get
		{
			return _pivotPoint;
		}
		set
		{
			_pivotPoint = value;
			SendTransformUpdateRequired();
		}
	}
	public float ModifyWidth
	{
		get
		{
			return _modifyWidth;
		}
		set
		{
			_modifyWidth = value;
			SendTransformUpdateRequired();
		}
	}
	public float ModifyHeight
	{
		get
		{
			return _modifyHeight;
		}
		set
		{
			_modifyHeight = value;
			SendTransformUpdateRequired();
		}
	}
	public TransformFlags TransformFlags
	{
		get
		{
			return _transformFlags;
		}
		set
		{
			_transformFlags = value;
			SendTransformUpdateRequired();
		}
	}
	/// <summary>
	/// Set by each transform setter and cleared only by UpdateTransformMap.
	/// </summary>
	protected bool TransformDirty { get; set; }
	protected VisualMap()
	{
		Handle = PropertyMap.NewPropertyMap();
		TransformMap = PropertyMap.NewPropertyMap();
	}
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
	public void UpdateTransformMap()
	{
		// Nothing is rewritten when no transform property has changed since the last rebuild.
		if (!TransformDirty)
		{
			return;
		}
		TransformDirty = false;
		TransformMap.Set(0, new Point(X, Y));
		// A set proportional flag gives 0 and a clear one gives 1; for example, XProportional
		// alone yields (0, 1).
		TransformMap.Set(4, new Point(TransformFlags.HasFlag(TransformFlags.XProportional) ? 0 : 1, TransformFlags.HasFlag(TransformFlags.YProportional) ? 0 : 1));
		TransformMap.Set(1, new Point(Width, Height));
		TransformMap.Set(5, new Point(TransformFlags.HasFlag(TransformFlags.WidthProportional) ? 0 : 1, TransformFlags.HasFlag(TransformFlags.HeightProportional) ? 0 : 1));
		TransformMap.Set(2, (int)Origin);
		TransformMap.Set(3, (int)PivotPoint);
		TransformMap.Set(6, new Point(ModifyWidth, ModifyHeight));
		// Attaches the rebuilt transform map to the main handle under the visual transform key.
		Handle.Set(DaliPropertyKey.Visual.Transform, TransformMap);
	}
	public void SetDirty()
	{
		SendUpdateRequired();
	}
	protected virtual void Dispose(bool disposing)
	{
		// Repeated calls do nothing; Handle is released and set to null only on the disposing
		// path.
		if (!_disposed)
		{
			if (disposing)
			{
				Handle?.Dispose();
				Handle = null;
			}
			_disposed = true;
		}
	}
	protected void SendUpdateRequired()
	{
		this.UpdateRequired?.Invoke(this, EventArgs.Empty);
	}
	private void SendTransformUpdateRequired()
	{
		// Unlike SendUpdateRequired, this also marks the transform so the next UpdateTransformMap
		// call rebuilds it.
		TransformDirty = true;
		this.UpdateRequired?.Invoke(this, EventArgs.Empty);
	}
}
