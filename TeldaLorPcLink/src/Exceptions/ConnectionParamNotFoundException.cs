/*
 * An exception type that only adds an empty constructor and one that passes a message to the base
 * class.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class ConnectionParamNotFoundException : Exception
    {
        public ConnectionParamNotFoundException()
        {
            
        }

        public ConnectionParamNotFoundException(string message):base(message)
        {
            
        }

    }
}
