/*
 * Wraps a failure to create or open the serial port in the constructor of BLEConnection; only the
 * message is kept.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    public class CreateConnectionException : Exception
    {
        public CreateConnectionException()
        {

        }

        public CreateConnectionException(string message): base(message)
        {

        }
    }
}
