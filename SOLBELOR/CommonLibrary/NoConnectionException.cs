/*
 * Defines an exception that carries no message, only its own type.
 */
namespace SOLBELOR.CommonLibrary
{
    using System;

    public class NoConnectionException : Exception
    {
        public NoConnectionException() : base() { }
    }
}
