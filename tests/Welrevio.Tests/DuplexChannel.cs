/*
 * Implements IDuplexContextChannel with members that do nothing, so that a test class deriving
 * from it can serve as the channel of a duplex WCF call. A derived class also implements a
 * callback contract and is passed to an OperationContextScope. While that scope is active, service
 * code can fetch it through the current OperationContext as its callback channel. The channel
 * always reports the Opened state and returns null for addresses, sessions, extensions and
 * properties. Every Begin method throws NotSupportedException, while the End, Open and Close
 * methods return without doing anything.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Welrevio.Tests
{
    /// <summary>
    /// The caller's side of a duplex channel, as WCF hands it to a service through OperationContext:
    /// a test's callback derives from it and is put in an OperationContextScope.
    /// </summary>
    internal abstract class DuplexChannel : IDuplexContextChannel
    {
        public bool AutomaticInputSessionShutdown { get; set; }
        public InstanceContext CallbackInstance { get; set; }
        public IAsyncResult BeginCloseOutputSession(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndCloseOutputSession(IAsyncResult result) { }
        public void CloseOutputSession(TimeSpan timeout) { }
        public bool AllowOutputBatching { get; set; }
        public IInputSession InputSession { get { return null; } }
        public EndpointAddress LocalAddress { get { return null; } }
        public TimeSpan OperationTimeout { get; set; }
        public IOutputSession OutputSession { get { return null; } }
        public EndpointAddress RemoteAddress { get { return null; } }
        /// <summary>
        /// The session ID is the runtime type name, so two instances of the same derived class
        /// report the same ID.
        /// </summary>
        public string SessionId { get { return GetType().Name; } }
        public IExtensionCollection<IContextChannel> Extensions { get { return null; } }
        /// <summary>
        /// Returns null for every requested property type, so callers that probe channel properties
        /// find none.
        /// </summary>
        public T GetProperty<T>() where T : class { return null; }
        public CommunicationState State { get { return CommunicationState.Opened; } }
        public void Abort() { }
        public void Close() { }
        public void Close(TimeSpan timeout) { }
        public IAsyncResult BeginClose(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndClose(IAsyncResult result) { }
        public void Open() { }
        public void Open(TimeSpan timeout) { }
        public IAsyncResult BeginOpen(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndOpen(IAsyncResult result) { }
        /// <summary>
        /// Handlers are accepted and discarded, so none of these events ever fires.
        /// </summary>
        public event EventHandler Closed { add { } remove { } }
        public event EventHandler Closing { add { } remove { } }
        public event EventHandler Faulted { add { } remove { } }
        public event EventHandler Opened { add { } remove { } }
        public event EventHandler Opening { add { } remove { } }
    }
}
