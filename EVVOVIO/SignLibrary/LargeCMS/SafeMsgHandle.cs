/*
 * Owns a message handle and closes it through Win32.CryptMsgClose on dispose or finalization;
 * ReleaseHandle reports success whatever the native call does. Handles of zero or -1, such as the
 * one from Null, are never closed.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.ConstrainedExecution;

namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class SafeMsgHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeMsgHandle() : base( true )
        {
        }

        public SafeMsgHandle( IntPtr handle )
            : base( true )
        {
            SetHandle( handle );
        }

        public static SafeMsgHandle Null
        {
            get
            {
                return new SafeMsgHandle( IntPtr.Zero );
            }
        }

        protected override bool ReleaseHandle()
        {
            Win32.CryptMsgClose( handle );
            return true;
        }
    }
}
