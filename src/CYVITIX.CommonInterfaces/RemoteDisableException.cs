using System;

namespace CYVITIX.CommonInterfaces
{
    /// <summary>
    /// Carries only a message and no error code or inner exception.
    /// </summary>
    public class RemoteDisableException : Exception
    {
        public RemoteDisableException(string message)
            : base(message)
        {
        }
    }
}
