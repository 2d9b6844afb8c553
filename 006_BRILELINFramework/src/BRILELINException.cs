/*
 * Framework exception that is an ArgumentException, so handlers catching ArgumentException also
 * catch it.
 */
using System;

namespace BRILELIN.Framework
{
    [Serializable]
    public class BRILELINException : ArgumentException
    {
        public BRILELINException() : base() { }
        public BRILELINException(string message) : base(message) { }
        public BRILELINException(string message, Exception ex) : base(message, ex) { }
    }
}
