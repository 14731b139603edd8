/*
 * Carries signing errors whose message is built by string.Format from the format and arguments,
 * optionally wrapping an inner exception.
 */
using System;

namespace EVVOVIO.SignLibrary
{
    public class SignException : Exception
    {
        public SignException( Exception inner, string format, params object[] pars )
            : base( string.Format( format, pars ), inner )
        {
        }

        public SignException( string format, params object[] pars )
            : base( string.Format( format, pars ) )
        {

        }
    }
}
