/*
 * Owns unmanaged memory and frees it with Marshal.FreeHGlobal on dispose or finalization, so only
 * pointers from Marshal.AllocHGlobal may be wrapped. Null wraps zero, which counts as invalid and
 * is never freed.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;


namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class SafeNTHeapHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeNTHeapHandle() : base( true )
        {
        }

        public SafeNTHeapHandle( IntPtr handle )
            : base( true )
        {
            SetHandle( handle );
        }

        public static SafeNTHeapHandle Null
        {
            get
            {
                return new SafeNTHeapHandle( IntPtr.Zero );
            }
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal( handle );
            return true;
        }
    }
}
