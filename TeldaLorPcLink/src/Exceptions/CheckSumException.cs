/*
 * An exception type with an empty and a message constructor and no other members of its own.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class CheckSumException : Exception 
    {
         public CheckSumException()
        {
            
        }

        public CheckSumException(string message):base(message)
        {
            
        }
    }
}
