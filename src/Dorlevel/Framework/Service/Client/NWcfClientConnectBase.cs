using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Dorlevel.Framework.Service.Client
{
    /// <summary>
    /// Base of the typed WCF clients. It holds one net.tcp channel of TChannel, which the derived
    /// client creates in CreateChannel, and runs the client's operations on it through Call.
    /// </summary>
    public abstract class NWcfClientConnectBase<TChannel, TClient> : IDisposable
        where TChannel : class
        where TClient : NWcfClientConnectBase<TChannel, TClient>
    {
        private TChannel channel;

        protected abstract string GetClientConnAddrKey();
        protected abstract string Msg_EndPointNotFoundException();
        protected abstract string Msg_ServiceClosing();
        protected abstract string Msg_ServiceClosed();
        protected abstract string Msg_ServiceFaulted();
        protected abstract TChannel CreateChannel(string addr, TimeSpan? operationTimeout);

        protected virtual SecurityMode WcfSecurityMode()
        {
            return SecurityMode.None;
        }

        /// <summary>
        /// Opens a channel to "net.tcp:" + addr, e.g. "//localhost:2023/DorlevelSsoService". Throws
        /// when the service can't be reached.
        /// </summary>
        public void Connect(string addr)
        {
            Disconnect();
            TChannel ch = CreateChannel("net.tcp:" + addr, null);
            try
            {
                ((ICommunicationObject)ch).Open();
            }
            catch
            {
                ((ICommunicationObject)ch).Abort();
                throw;
            }
            channel = ch;
        }

        public bool CheckIfConnected()
        {
            return channel != null && ((ICommunicationObject)channel).State == CommunicationState.Opened;
        }

        public void Disconnect()
        {
            if (channel == null)
                return;
            var co = (ICommunicationObject)channel;
            channel = null;
            try
            {
                if (co.State == CommunicationState.Opened)
                    co.Close();
                else
                    co.Abort();
            }
            catch
            {
                co.Abort();
            }
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// Runs one operation on the channel; any exception goes to onError.
        /// </summary>
        protected void Call(Action<TChannel> operation, Action<Exception> onError)
        {
            try
            {
                operation(channel);
            }
            catch (Exception ex)
            {
                onError(ex);
            }
        }

        /// <summary>
        /// Call on a pool thread; completed runs when it is done.
        /// </summary>
        protected void AsyncCall(Action<TChannel> operation, Action<Exception> onError, Action completed)
        {
            Task.Run(() =>
            {
                try
                {
                    Call(operation, onError);
                }
                finally
                {
                    completed();
                }
            });
        }
    }
}
