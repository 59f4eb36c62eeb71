/*
 * Exception that carries a service error code alongside the message; AuthenticationProvider sets
 * it to int.MinValue when no code was read.
 */
using System;

namespace Torvador.Core
{
    public class LogonException : Exception
    {
        public int ErrorCode { get; set; }

        public LogonException(string message, int errorcode)
            : base(message)
        {
            ErrorCode = errorcode;
        }

        public LogonException(string message, int errorcode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorcode;
        }
    }
}
