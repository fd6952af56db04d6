/*
 * An exception type with an empty constructor and one that forwards a message to Exception, and
 * nothing else.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    /// <summary>
    /// 沒有使用者數據
    /// </summary>
    public class NotVetRecord : Exception
    {
        public NotVetRecord()
        {
            
        }

        public NotVetRecord( string message):base(message)
        {
            
        }
    }
}
