/*
 * An exception type with an empty constructor and one that passes a message to Exception, and no
 * other members.
 */
using System;

namespace TeldaLor.PcLink.Exceptions
{
    /// <summary>
    /// 不支援此類命令（NotSupportCommand）
    /// </summary>
    public class NotSupportCommand : Exception
    {
        public NotSupportCommand()
        {
            
        }

        public NotSupportCommand(string message):base(message)
        {
            
        }
    }
}
