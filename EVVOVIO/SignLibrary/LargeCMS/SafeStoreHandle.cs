/*
 * Owns a certificate store handle and closes it through Win32.CertCloseStore, passing flags value
 * 1, on dispose or finalization. The private constructor serves interop marshalling; Null wraps
 * zero, which is never closed.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;

namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class SafeStoreHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeStoreHandle() : base( true )
        {
        }

        public SafeStoreHandle( IntPtr handle )
            : base( true )
        {
            SetHandle( handle );
        }

        public static SafeStoreHandle Null
        {
            get
            {
                return new SafeStoreHandle( IntPtr.Zero );
            }
        }

        protected override bool ReleaseHandle()
        {
            Win32.CertCloseStore( handle, 1 );
            return true;
        }
    }
}
