/*
 * Owns a native property condition through a SafeHandle, deleted with
 * PropertyCondition.DeletePropertyCondition on release.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    internal class PropertyConditionHandle : SafeHandle
    {
        public PropertyConditionHandle() : base(System.IntPtr.Zero, true)
        {
        }
        public override bool IsInvalid
        {
            get
            {
                return handle == System.IntPtr.Zero;
            }
        }
        protected override bool ReleaseHandle()
        {
            PropertyCondition.DeletePropertyCondition(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }

        /// <summary>
        /// A single step condition of 0.01f, built when the type initializes and shared by every
        /// user of this field, so disposing it affects all of them.
        /// </summary>
        internal static PropertyConditionHandle DefaultStep = PropertyCondition.StepCondition(0.01f);
    }
}
