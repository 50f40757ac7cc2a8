/*
 * Lets managed code subscribe to and unsubscribe from the six conversion events of a COM source
 * object, through the standard COM connection point protocol. The constructor stores the source as
 * a connection point container. The first add_ call runs Init, which finds the connection point
 * for the events interface. Each add_ call then advises a new sink helper that holds one delegate
 * and its cookie. Every add_ and remove_ method locks the instance and shares one helper list and
 * one connection point, and the last removal releases that connection point so a later add_ starts
 * over.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace PowerFlashPoint {
    
    
    internal sealed partial class _IPresentationConverterEvents_EventProvider : _IPresentationConverterEvents_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and kept for the life of the instance. Init queries it again
        /// each time the connection point has been torn down and must be found anew.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per subscribed handler, for all six events together. It is null
        /// before the first add and again after the last handler is removed; the remove methods
        /// test for that null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no subscription is active, and the add methods use that null as their signal
        /// to call Init. When it is not null, it holds every helper in m_aEventSinkHelpers as an
        /// advised sink.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Callers hold the instance lock and call this only while m_ConnectionPoint is null. At
        /// that point m_aEventSinkHelpers is null too, so the new list below replaces nothing still
        /// in use.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP = null;
            // The 16 bytes follow the Guid(byte[]) layout and form the interface ID of the
            // outgoing events interface. The source object must expose this interface as a
            // connection point.
            Guid eventsIid = new Guid(new byte[] { 216, 95, 197, 167, 145, 168, 19, 78, 141, 218, 127, 135, 83, 154, 232, 5 });
            // FindConnectionPoint in ComTypes returns no HRESULT, so a failure throws here. Both
            // fields then stay null, and the caller's finally block still releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        ///OnConversionStart
        ///</summary>
        public void add_OnConversionStart(_IPresentationConverterEvents_OnConversionStartEventHandler handler) {
            // Locks on the instance so that Init, Advise and list updates from concurrent
            // subscribers cannot interleave. Every add and remove method takes this same lock.
            Monitor.Enter(this);
            try {
                // Connects lazily: on the first subscription of any of the six events, or again
                // after the last handler of all events was removed.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Each handler gets its own helper and its own Advise call, rather than sharing
                // one sink. For example, three subscribed handlers mean three advisory connections
                // and three cookies on the same connection point.
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                // Registers the helper as a sink and returns the cookie needed later to Unadvise
                // it. If Advise throws, the helper is never added to the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Sets only this event's delegate field on the helper. The remove methods pick
                // helpers by that field being non-null and equal to the handler they are given.
                sinkHelper.m_OnConversionStartDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnConversionStart
        ///</summary>
        public void remove_OnConversionStart(_IPresentationConverterEvents_OnConversionStartEventHandler handler) {
            // Same lock as the add methods, so a removal cannot run while Init or Advise is in
            // progress.
            Monitor.Enter(this);
            try {
                // A null list means nothing was subscribed or everything has already been removed,
                // and then the call does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is taken once, before the loop. That holds up because the loop
                    // breaks right after its single RemoveAt and never reads a shifted index.
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Delegate.Equals compares target and method, or the whole invocation list
                        // for a multicast delegate. Only the first match is removed, so a handler
                        // added twice must be removed twice.
                        if (((currentSinkHelper.m_OnConversionStartDelegate != null) 
                                    && (currentSinkHelper.m_OnConversionStartDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            // The cookie stored at add time identifies exactly this helper's
                            // advisory connection.
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            // helperCount is the count before removal, so more than one means
                            // other helpers remain, possibly for other events. With one Start and
                            // one End helper, removing either sees 2, breaks here and keeps the
                            // connection point. With a single helper, the code falls through and
                            // tears down.
                            if ((helperCount > 1)) {
                                break;
                            }
                            // The last helper is gone, so the code releases the runtime wrapper
                            // for the connection point and nulls both fields. The next add then
                            // calls Init again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnConversionEnd
        ///</summary>
        public void add_OnConversionEnd(_IPresentationConverterEvents_OnConversionEndEventHandler handler) {
            // Follows the same lock, lazy Init and per-handler Advise steps as
            // add_OnConversionStart, but fills the OnConversionEnd delegate field.
            Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this field is set, so remove_OnConversionStart never matches this helper,
                // even for an equal delegate.
                sinkHelper.m_OnConversionEndDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnConversionEnd
        ///</summary>
        public void remove_OnConversionEnd(_IPresentationConverterEvents_OnConversionEndEventHandler handler) {
            Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Matching looks only at the OnConversionEnd field, so helpers subscribed
                        // to other events are skipped.
                        if (((currentSinkHelper.m_OnConversionEndDelegate != null) 
                                    && (currentSinkHelper.m_OnConversionEndDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            // As in the other remove methods, this counts helpers of every event,
                            // not just OnConversionEnd ones.
                            if ((helperCount > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnConversionProgress
        ///</summary>
        public void add_OnConversionProgress(_IPresentationConverterEvents_OnConversionProgressEventHandler handler) {
            // Same subscription steps, storing the handler in the OnConversionProgress field.
            Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnConversionProgressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnConversionProgress
        ///</summary>
        public void remove_OnConversionProgress(_IPresentationConverterEvents_OnConversionProgressEventHandler handler) {
            Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // The first helper whose OnConversionProgress delegate equals the handler
                        // is unadvised. Handlers never added leave the list unchanged.
                        if (((currentSinkHelper.m_OnConversionProgressDelegate != null) 
                                    && (currentSinkHelper.m_OnConversionProgressDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            // Reached only when this was the only helper of any event.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionStart
        ///</summary>
        public void add_OnSlideConversionStart(_IPresentationConverterEvents_OnSlideConversionStartEventHandler handler) {
            // Same subscription steps, storing the handler in the OnSlideConversionStart field.
            Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnSlideConversionStartDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionStart
        ///</summary>
        public void remove_OnSlideConversionStart(_IPresentationConverterEvents_OnSlideConversionStartEventHandler handler) {
            Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Matching looks only at the OnSlideConversionStart field.
                        if (((currentSinkHelper.m_OnSlideConversionStartDelegate != null) 
                                    && (currentSinkHelper.m_OnSlideConversionStartDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            // Teardown happens only when the removed helper was the last one in
                            // the shared list.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionProgress
        ///</summary>
        public void add_OnSlideConversionProgress(_IPresentationConverterEvents_OnSlideConversionProgressEventHandler handler) {
            // Same subscription steps, storing the handler in the OnSlideConversionProgress field.
            Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnSlideConversionProgressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionProgress
        ///</summary>
        public void remove_OnSlideConversionProgress(_IPresentationConverterEvents_OnSlideConversionProgressEventHandler handler) {
            Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Matching looks only at the OnSlideConversionProgress field; the first
                        // equal delegate wins.
                        if (((currentSinkHelper.m_OnSlideConversionProgressDelegate != null) 
                                    && (currentSinkHelper.m_OnSlideConversionProgressDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            // Releases the shared connection point only once no helper of any
                            // event remains.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionEnd
        ///</summary>
        public void add_OnSlideConversionEnd(_IPresentationConverterEvents_OnSlideConversionEndEventHandler handler) {
            // Same subscription steps, storing the handler in the OnSlideConversionEnd field.
            Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPresentationConverterEvents_SinkHelper sinkHelper = new _IPresentationConverterEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnSlideConversionEndDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///OnSlideConversionEnd
        ///</summary>
        public void remove_OnSlideConversionEnd(_IPresentationConverterEvents_OnSlideConversionEndEventHandler handler) {
            Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperIndex = 0;
                    for (; (helperIndex < helperCount); helperIndex = (helperIndex + 1)) {
                        _IPresentationConverterEvents_SinkHelper currentSinkHelper = ((_IPresentationConverterEvents_SinkHelper)(m_aEventSinkHelpers[helperIndex]));
                        // Matching looks only at the OnSlideConversionEnd field.
                        if (((currentSinkHelper.m_OnSlideConversionEndDelegate != null) 
                                    && (currentSinkHelper.m_OnSlideConversionEndDelegate.Equals(handler) != false))) {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(currentSinkHelper.m_dwCookie);
                            if ((helperCount > 1)) {
                                break;
                            }
                            // Both fields become null here, which returns the instance to its
                            // freshly built state.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// No COM calls happen here, and the connection point is looked up only on the first add.
        /// </summary>
        public _IPresentationConverterEvents_EventProvider(object connectionPointContainer) {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(connectionPointContainer));
        }
        
        public void Dispose() {
            // C# forbids calling Finalize directly, so it is invoked by reflection on this
            // instance. MethodInfo.Invoke dispatches to the most derived override.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Stops the garbage collector from running the finalizer a second time after Dispose
            // has already run it.
            GC.SuppressFinalize(this);
        }
    }
}
