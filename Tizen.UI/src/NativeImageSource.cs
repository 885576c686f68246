/*
 * Creates a native image source of a given size. It keeps two things: the owned wrapper handle,
 * and the native pointer taken from that wrapper, which every later call uses. SetTbmSurface sets
 * the source. AccquiredBuffer returns a buffer pointer plus its width, height and stride, and
 * ReleaseBuffer hands the buffer back. Dispose releases the wrapper once, guarded by _disposed.
 */
using Tizen.UI.NativeHandle;
using NativeHandle = Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class NativeImageSource : IDisposable
{
    private bool _disposed = false;

    private NativeHandle.NativeImageSourceWrapperHandle _handleWrapper;

    private readonly IntPtr _nativeHandle;

    public NativeImageSource(int width, int height)
    {
        // Width and height are cast to uint.
        _handleWrapper = Interop.NativeImageSource.NewHandle((uint)width, (uint)height, 0).CheckException();
        // The native pointer is read from the wrapper once and cached for every later call.
        _nativeHandle = Interop.NativeImageSource.GetHandle(_handleWrapper).CheckException();
    }

    internal IntPtr Handle => _nativeHandle;

    public void SetTbmSurface(IntPtr tbmSurface)
    {
        Interop.NativeImageSource.SetSource(Handle, tbmSurface);
        NativeHandle.NativeHandleExtensions.CheckException();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public IntPtr AccquiredBuffer(out int width, out int height, out int stride)
    {
        var int_width = 0;
        var int_height = 0;
        var int_stride = 0;
        // The interop takes ref ints, so zeroed locals are passed and then copied into the out
        // parameters.
        var result = Interop.NativeImageSource.AcquireBuffer(Handle, ref int_width, ref int_height, ref int_stride);
        width = int_width;
        height = int_height;
        stride = int_stride;
        return result;
    }
    public void ReleaseBuffer()
    {
        Interop.NativeImageSource.ReleaseBuffer(Handle);
    }

    protected virtual void Dispose(bool disposing)
    {

        if (!_disposed)
        {
            if (disposing)
            {
                // Only the wrapper is disposed, because _nativeHandle was obtained from it and is
                // not released separately.
                _handleWrapper.Dispose();
            }
            // The flag makes repeated Dispose calls do nothing.
            _disposed = true;
        }
    }

}
