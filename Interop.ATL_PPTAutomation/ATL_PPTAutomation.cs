/*
 * Declares managed interop types for a COM type library. It has two ComImport coclasses whose
 * extern members the runtime forwards to the COM object, and a sink-helper and event-provider pair
 * for each of four event interfaces. Each event provider wraps a COM object that must implement
 * IConnectionPointContainer. Init looks up the connection point for the provider's own event
 * interface by IID and starts an empty list of sink helpers. Of the two coclasses, only
 * AllPurposeClass names an event source interface and exposes the matching .NET event interface;
 * Common1Class offers methods and read-only properties only.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ATL_PPTAutomation{

	#pragma warning disable 1591
	
	
	// TypeLibrary : ATL_PPTAutomation.dll

	    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	    public sealed class _IShapeMgmtEvents_SinkHelper : _IShapeMgmtEvents
	    {
	        /// <summary>
	        /// Public and writable so other code in the assembly can record a cookie on the helper;
	        /// it stays zero until something assigns it.
	        /// </summary>
	        public int m_dwCookie;
	        
	        /// <summary>
	        /// The constructor is internal, so only this assembly can create helpers even though
	        /// the class is public.
	        /// </summary>
	        internal _IShapeMgmtEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _IShapeMgmtEvents_EventProvider : _IShapeMgmtEvents_Event, IDisposable
	    {
	        /// <summary>
	        /// Set only by the constructor and used by Init as the one source for the connection
	        /// point lookup.
	        /// </summary>
	        private IConnectionPointContainer  m_ConnectionPointContainer;
	        /// <summary>
	        /// Created empty by Init rather than by the constructor, so it is null until Init has
	        /// run.
	        /// </summary>
	        private ArrayList  m_aEventSinkHelpers;
	        /// <summary>
	        /// Null until Init completes; after that it holds whatever FindConnectionPoint returned
	        /// for this provider's event IID.
	        /// </summary>
	        private IConnectionPoint  m_ConnectionPoint;
	        
	        /// <summary>
	        /// Ties the provider to a single event interface: it asks the stored container for the
	        /// connection point with a fixed IID, keeps it, and resets the helper list. Running it
	        /// again replaces both fields and drops any helpers already in the list.
	        /// </summary>
	        private void Init()
	        {
	            IConnectionPoint pConnectionPoint = null;
	            // The IID is built from 16 raw bytes. The Guid(byte[]) constructor reads the first
	            // three fields little-endian, so this byte order does not match the usual printed
	            // string form of the same GUID.
	            Guid eventsInterfaceIID = new Guid(new byte[] {
	                                                                   0xed, 0x5d, 0x99, 0x5a, 0xd5, 0xcb, 0x10, 0x4e, 
	                                                                   0xa1, 0x9, 0xfc, 0x9, 0xc2, 0xfb, 0xcd, 0xfa});
	            // Through the managed signature, a failing HRESULT becomes a COMException. That
	            // happens before the assignments below, so m_ConnectionPoint and the list keep
	            // their earlier values.
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new ArrayList();
	        }
	        
	        /// <summary>
	        /// Only casts and stores the container. An object that does not implement
	        /// IConnectionPointContainer makes the cast throw InvalidCastException here. No
	        /// connection point is looked up until Init runs.
	        /// </summary>
	        public _IShapeMgmtEvents_EventProvider(object pContainer)
	        {
	            m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
	        }
	        
	        /// <summary>
	        /// Runs finalization early and then stops the garbage collector from running it a
	        /// second time.
	        /// </summary>
	        public void Dispose()
	        {
	            // C# code cannot call Finalize directly, so it is fetched from object by
	            // reflection and invoked on this instance. Invoke dispatches virtually, so the
	            // instance's own Finalize runs.
	            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
	            GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Same shape as the other sink helpers: a sealed class with no members of its own beyond
	    /// the cookie. It implements _ICommonEvents for this provider's event interface.
	    /// </summary>
	    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	    public sealed class _ICommonEvents_SinkHelper : _ICommonEvents
	    {
	        public int m_dwCookie;
	        
	        internal _ICommonEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _ICommonEvents_EventProvider : _ICommonEvents_Event, IDisposable
	    {
	        /// <summary>
	        /// Holds the container that Init searches; assigned once in the constructor.
	        /// </summary>
	        private IConnectionPointContainer  m_ConnectionPointContainer;
	        private ArrayList  m_aEventSinkHelpers;
	        private IConnectionPoint  m_ConnectionPoint;
	        
	        private void Init()
	        {
	            IConnectionPoint pConnectionPoint = null;
	            // Same steps as the other providers' Init; only these bytes differ, and they
	            // select the _ICommonEvents connection point.
	            Guid eventsInterfaceIID = new Guid(new byte[] {
	                                                                   0x6f, 0x21, 0xee, 0x39, 0x9a, 0x8, 0xd, 0x48, 
	                                                                   0xa4, 0x5d, 0x11, 0x7b, 0x2a, 0x7a, 0x7d, 0x77});
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new ArrayList();
	        }
	        
	        public _ICommonEvents_EventProvider(object pContainer)
	        {
	            // The cast throws InvalidCastException if the object passed in is not a connection
	            // point container.
	            m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            // Invoked through reflection, for the same reason as in the other providers.
	            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
	            GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Sink helper for _ISlideMgmtEvents; it carries only the cookie field set to zero in its
	    /// constructor.
	    /// </summary>
	    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	    public sealed class _ISlideMgmtEvents_SinkHelper : _ISlideMgmtEvents
	    {
	        public int m_dwCookie;
	        
	        internal _ISlideMgmtEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _ISlideMgmtEvents_EventProvider : _ISlideMgmtEvents_Event, IDisposable
	    {
	        private IConnectionPointContainer  m_ConnectionPointContainer;
	        /// <summary>
	        /// Null until Init runs, as in every provider here.
	        /// </summary>
	        private ArrayList  m_aEventSinkHelpers;
	        private IConnectionPoint  m_ConnectionPoint;
	        
	        private void Init()
	        {
	            IConnectionPoint pConnectionPoint = null;
	            // These bytes pick the slide management event interface when Init searches the
	            // container.
	            Guid eventsInterfaceIID = new Guid(new byte[] {
	                                                                   0x3f, 0xdd, 0x9, 0xe3, 0x38, 0xb9, 0x5a, 0x4f, 
	                                                                   0x8e, 0xb6, 0xd7, 0x28, 0xd3, 0x1c, 0x1b, 0xa3});
	            // Throws COMException if the container has no connection point for this IID.
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new ArrayList();
	        }
	        
	        public _ISlideMgmtEvents_EventProvider(object pContainer)
	        {
	            // Stores the container without validating it any further than the cast.
	            m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
	            GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Sink helper for _IAllPurposeEvents, the interface that AllPurposeClass names as its
	    /// event source.
	    /// </summary>
	    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	    public sealed class _IAllPurposeEvents_SinkHelper : _IAllPurposeEvents
	    {
	        public int m_dwCookie;
	        
	        internal _IAllPurposeEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _IAllPurposeEvents_EventProvider : _IAllPurposeEvents_Event, IDisposable
	    {
	        /// <summary>
	        /// The container passed to the constructor, kept so that Init can ask it for the
	        /// connection point.
	        /// </summary>
	        private IConnectionPointContainer  m_ConnectionPointContainer;
	        private ArrayList  m_aEventSinkHelpers;
	        private IConnectionPoint  m_ConnectionPoint;
	        
	        private void Init()
	        {
	            IConnectionPoint pConnectionPoint = null;
	            // These bytes identify the event interface that AllPurposeClass declares as its
	            // source.
	            Guid eventsInterfaceIID = new Guid(new byte[] {
	                                                                   0x8f, 0x18, 0x47, 0xdf, 0xdf, 0xb1, 0x78, 0x4a, 
	                                                                   0x8f, 0x3b, 0x17, 0x4f, 0x8a, 0xfc, 0x5, 0x17});
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            // The list is only created here, so code that uses it before Init would find it
	            // null.
	            m_aEventSinkHelpers = new ArrayList();
	        }
	        
	        public _IAllPurposeEvents_EventProvider(object pContainer)
	        {
	            m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            // Finalization runs first and the finalizer is suppressed afterwards. If the
	            // reflective call throws, SuppressFinalize is not reached.
	            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
	            GC.SuppressFinalize(this);
	        }
	    }

	/// <summary>
	/// The GUID attribute gives the coclass CLSID, and FCanCreate lets callers create it with new.
	/// ComSourceInterfaces names _IAllPurposeEvents as the event source. The string ends in two
	/// null characters, because that list is null-separated and closed by a double null.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("A9A3AF94-3F5E-4ACE-9B70-3F587929066F"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("ATL_PPTAutomation._IAllPurposeEvents\0\0")]
	    public class AllPurposeClass : IAllPurpose, AllPurpose, _IAllPurposeEvents_Event
	    {
	        /// <summary>
	        /// Dispatched by DispId 1. The path is handed over as a BSTR, and the method returns
	        /// nothing, so any results must be read through some other member.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
	        public virtual extern void CalculatePictureFileWidthAndHeight([MarshalAs(UnmanagedType.BStr)] string bstrFileNameWithPath_in);
	    }

	/// <summary>
	/// Creatable coclass with no event source, so callers can only invoke its members and cannot
	/// subscribe to events.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("48FB462C-A4E3-4B9C-B414-C74A079FE790")]
	    public class Common1Class : ICommon1, Common1
	    {
	        /// <summary>
	        /// None of these members has a managed body. InternalCall with the Runtime code type
	        /// makes the CLR route each call through the COM interface, and string arguments marked
	        /// BStr are marshalled as BSTRs.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void StartAutomation();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)] string newVal);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] string sFullPath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void Save();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void DeleteTextsOfAllShapesInAllSlides();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
	        /// <summary>
	        /// Takes no arguments, so it acts on whatever state the COM object kept from an earlier
	        /// attach call.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void DetachPresentation();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void AttachActivePresentation();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)] string bstrXMLFilePath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreateToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrBmpFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in, [MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void AddVBAaddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFileName_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void RemoveToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVABAddinName_in);
	        /// <summary>
	        /// SetSavedOn and SetSavedOff take no arguments and return nothing; any effect they
	        /// have lives in the COM object.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void SetSavedOn();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void SetSavedOff();
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] string bstrPublishedPath_in);
	        /// <summary>
	        /// SpecialName marks this as a property accessor that takes an argument. C# cannot use
	        /// it as a property, so callers call get_SavePresentationAs directly with the path and
	        /// receive an int.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
	        public virtual extern int get_SavePresentationAs([MarshalAs(UnmanagedType.BStr)] string bstrFullPath_in);
	        /// <summary>
	        /// Takes three BSTR paths and differs from
	        /// CreateMainSequenceInfoXMLFileForPowerPoint2007 by the added third path argument.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLUsingIntermediateXML2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in, [MarshalAs(UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in);
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        public virtual extern void CreateIntermediateXMLForPPT2007([MarshalAs(UnmanagedType.BStr)] string bstrPPTXZipFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath);
	        /// <summary>
	        /// Read-only properties appended to ICommon1; the runtime forwards the getters like the
	        /// methods above.
	        /// </summary>
	        public virtual extern int PowerPointVersionNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	        /// <summary>
	        /// Property getters use the same runtime forwarding, so reading the value makes a COM
	        /// call each time instead of returning a stored field.
	        /// </summary>
	        public virtual extern string PresentationName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	        public virtual extern string PresentationNameWithFullPath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
	    }
}
