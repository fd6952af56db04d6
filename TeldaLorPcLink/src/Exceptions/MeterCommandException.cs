/*
 * An exception type with an empty constructor and a message constructor, adding no other state.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class MeterCommandException : Exception
    {
        public MeterCommandException()
        {
            
        }

        public MeterCommandException(string message):base(message)
        {
            
        }
    }
}
