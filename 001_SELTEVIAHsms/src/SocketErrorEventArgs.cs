/*
 * Reports a SocketException together with the class and method names given by whoever raises it.
 * AsyncSocketListener passes its own class name and labels such as "StartAccept()" and
 * "AcceptCallBack()". All three values are readonly and set once in the constructor.
 */
using System;
using System.Net.Sockets;

namespace SELTEVIA.Hsms
{
    internal class SocketErrorEventArgs : EventArgs 
    {
        private readonly string _className;
        private readonly string _methodName;
        private readonly SocketException _exception;

        public SocketErrorEventArgs(string className, string methodName, SocketException exception)
        {
            _className = className;
            _methodName = methodName;
            _exception = exception;
        }

        public string ClassName
        {
            get
            {
                return _className;
            }
        }

        public string MethodName
        {
            get
            {
                return _methodName;
            }
        }

        public SocketException Exception
        {
            get
            {
                return _exception;
            }
        }
    }
}
