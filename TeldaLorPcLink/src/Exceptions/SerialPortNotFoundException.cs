/*
 * An exception type that only adds an empty constructor and one that passes a message to
 * Exception.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class SerialPortNotFoundException : Exception
    {
        public SerialPortNotFoundException()
        {

        }

        public SerialPortNotFoundException(string message)
            : base(message)
        {

        }
    }
}
