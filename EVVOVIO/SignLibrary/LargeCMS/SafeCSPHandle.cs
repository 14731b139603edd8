/*
 * Owns a native context handle and passes it to Win32.CryptReleaseContext with flags 0 when
 * disposed or finalized. Zero and -1 count as invalid, so the zero handle from Null is never
 * released.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;

namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class SafeCSPHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Parameterless form that interop marshalling uses when a native call returns this type.
        /// </summary>
        private SafeCSPHandle() : base( true )
        {
        }

        public SafeCSPHandle( IntPtr handle )
            : base( true )
        {
            SetHandle( handle );
        }

        public static SafeCSPHandle Null
        {
            get
            {
                return new SafeCSPHandle( IntPtr.Zero );
            }
        }

        protected override bool ReleaseHandle()
        {
            Win32.CryptReleaseContext( handle, 0 );
            return true;
        }
    }
}
