/*
 * An exception type that only adds an empty constructor and one that passes a message to the base
 * class.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class ManySerialPortFoundException : Exception
    {
        public ManySerialPortFoundException()
        {
            
        }

        public ManySerialPortFoundException(string message):base(message)
        {
            
        }
    }
}
