/*
 * An exception type with an empty and a message constructor and no other members of its own.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class ParameterException :Exception
    {
         public ParameterException()
        {
            
        }

        public ParameterException(string message):base(message)
        {
            
        }
    }
}
