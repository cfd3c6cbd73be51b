using System;
using System.ServiceModel;

namespace Dorlevel.Services.SsoAdminConsole.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// True for a failure of the connection to the service. FaultException and
        /// FaultException&lt;T&gt; derive from CommunicationException, so they count too.
        /// </summary>
        public static bool IsCommunicationException(this Exception ex)
        {
            return ex is CommunicationException || ex is TimeoutException;
        }
    }
}
