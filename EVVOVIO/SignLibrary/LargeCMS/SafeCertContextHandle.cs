/*
 * Owns a certificate context handle and frees it through Win32.CertFreeCertificateContext on
 * dispose or finalization. Null returns a new wrapper around zero, which the base class treats as
 * invalid, so nothing is freed for it.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class SafeCertContextHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeCertContextHandle() : base( true )
        {
        }

        public SafeCertContextHandle( IntPtr handle )
            : base( true )
        {
            SetHandle( handle );
        }

        public static SafeCertContextHandle Null
        {
            get
            {
                return new SafeCertContextHandle( IntPtr.Zero );
            }
        }

        protected override bool ReleaseHandle()
        {
            Win32.CertFreeCertificateContext( handle );
            return true;
        }
    }
}
