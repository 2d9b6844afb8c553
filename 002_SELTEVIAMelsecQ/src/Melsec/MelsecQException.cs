/*
 * Exception type for this library, derived from ArgumentException, with three common constructors.
 */
using System;
namespace SELTEVIA.MelsecQ.Melsec
{
    public class MelsecQException : ArgumentException
    {
        public MelsecQException() { }

        public MelsecQException(string message) : base(message) { }

        public MelsecQException(string message, Exception ex) : base(message, ex) { }
    }
}
