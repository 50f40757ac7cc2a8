namespace ATL_PPTAutomation{

	#pragma warning disable 1591
	
	
	// TypeLibrary : ATL_PPTAutomation.dll

	    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	    public sealed class _IShapeMgmtEvents_SinkHelper : _IShapeMgmtEvents
	    {
	        /// <summary>
	        /// Advise on an IConnectionPoint hands back a cookie that Unadvise needs later. This
	        /// field starts at 0 until such a value is stored.
	        /// </summary>
	        public int m_dwCookie;
	        
	        /// <summary>
	        /// The constructor is internal, so only this assembly creates sinks. COM sees only the
	        /// events interface because ClassInterfaceType.None suppresses a class interface.
	        /// </summary>
	        internal _IShapeMgmtEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _IShapeMgmtEvents_EventProvider : ATL_PPTAutomation._IShapeMgmtEvents_Event, System.IDisposable
	    {
	        /// <summary>
	        /// This is the object the events come from. It is cast once in the constructor and used
	        /// only to look up the connection point.
	        /// </summary>
	        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer  m_ConnectionPointContainer;
	        private System.Collections.ArrayList  m_aEventSinkHelpers;
	        private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
	        
	        /// <summary>
	        /// The connection point is looked up here, not in the constructor, so building the
	        /// provider never calls into the native object.
	        /// </summary>
	        private void Init()
	        {
	            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
	            // The Guid(byte[]) constructor needs exactly 16 bytes, or it throws
	            // ArgumentException. These bytes must identify the events interface the native
	            // object fires. If they do not match, FindConnectionPoint fails with a
	            // COMException and no connection point is stored.
	            System.Guid eventsInterfaceIID = new System.Guid(new byte[] {
	                                                                   0xed, 0x5d, 0x99, 0x5a, 0xd5, 0xcb, 0x10, 0x4e, 
	                                                                   0xa1, 0x9, 0xfc, 0x9, 0xc2, 0xfb, 0xcd, 0xfa});
	            // The interop declaration of FindConnectionPoint turns a failing HRESULT into an
	            // exception. The two assignments below therefore run only after a successful
	            // lookup.
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            // The sink list is created only after the lookup succeeds. If Init throws, the
	            // list stays null.
	            m_aEventSinkHelpers = new System.Collections.ArrayList();
	        }
	        
	        /// <summary>
	        /// The container is stored unchecked until the cast below.
	        /// </summary>
	        public _IShapeMgmtEvents_EventProvider(object pContainer)
	        {
	            // This throws InvalidCastException if pContainer does not implement
	            // IConnectionPointContainer. A provider is never built for an object without
	            // connection points.
	            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            // Cleanup runs first. SuppressFinalize follows it, so the finalizer does not
	            // repeat the same cleanup later.
	            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
	            System.GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Same sink shape as the shape events helper, for the common events interface. FHidden
	    /// keeps it out of type browsers.
	    /// </summary>
	    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	    public sealed class _ICommonEvents_SinkHelper : _ICommonEvents
	    {
	        /// <summary>
	        /// Holds the Advise cookie for this sink. It starts at 0.
	        /// </summary>
	        public int m_dwCookie;
	        
	        internal _ICommonEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _ICommonEvents_EventProvider : ATL_PPTAutomation._ICommonEvents_Event, System.IDisposable
	    {
	        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer  m_ConnectionPointContainer;
	        private System.Collections.ArrayList  m_aEventSinkHelpers;
	        private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
	        
	        /// <summary>
	        /// Same lookup as the shape events provider, with this interface's own 16-byte
	        /// identifier.
	        /// </summary>
	        private void Init()
	        {
	            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
	            // These must be 16 bytes, matching the common events interface on the native
	            // object.
	            System.Guid eventsInterfaceIID = new System.Guid(new byte[] {
	                                                                   0x6f, 0x21, 0xee, 0x39, 0x9a, 0x8, 0xd, 0x48, 
	                                                                   0xa4, 0x5d, 0x11, 0x7b, 0x2a, 0x7a, 0x7d, 0x77});
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new System.Collections.ArrayList();
	        }
	        
	        /// <summary>
	        /// This cast throws if the object has no connection points.
	        /// </summary>
	        public _ICommonEvents_EventProvider(object pContainer)
	        {
	            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
	        }
	        
	        /// <summary>
	        /// Cleanup runs before suppression, so it is not repeated on finalization.
	        /// </summary>
	        public void Dispose()
	        {
	            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
	            System.GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Sink for slide events. It is built the same way as the other sink helpers.
	    /// </summary>
	    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	    public sealed class _ISlideMgmtEvents_SinkHelper : _ISlideMgmtEvents
	    {
	        public int m_dwCookie;
	        
	        internal _ISlideMgmtEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _ISlideMgmtEvents_EventProvider : ATL_PPTAutomation._ISlideMgmtEvents_Event, System.IDisposable
	    {
	        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer  m_ConnectionPointContainer;
	        private System.Collections.ArrayList  m_aEventSinkHelpers;
	        private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
	        
	        /// <summary>
	        /// Connection point lookup for slide events. The list stays null if the lookup throws.
	        /// </summary>
	        private void Init()
	        {
	            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
	            // These 16 bytes identify the slide events interface. A mismatch makes
	            // FindConnectionPoint throw.
	            System.Guid eventsInterfaceIID = new System.Guid(new byte[] {
	                                                                   0x3f, 0xdd, 0x9, 0xe3, 0x38, 0xb9, 0x5a, 0x4f, 
	                                                                   0x8e, 0xb6, 0xd7, 0x28, 0xd3, 0x1c, 0x1b, 0xa3});
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new System.Collections.ArrayList();
	        }
	        
	        /// <summary>
	        /// This only stores the container. Init does the lookup.
	        /// </summary>
	        public _ISlideMgmtEvents_EventProvider(object pContainer)
	        {
	            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
	            System.GC.SuppressFinalize(this);
	        }
	    }

	    /// <summary>
	    /// Sink for the events that AllPurposeClass declares as its source.
	    /// </summary>
	    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	    public sealed class _IAllPurposeEvents_SinkHelper : _IAllPurposeEvents
	    {
	        public int m_dwCookie;
	        
	        internal _IAllPurposeEvents_SinkHelper()
	        {
	            this.m_dwCookie = 0;
	        }
	    }

	    internal sealed partial class _IAllPurposeEvents_EventProvider : ATL_PPTAutomation._IAllPurposeEvents_Event, System.IDisposable
	    {
	        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer  m_ConnectionPointContainer;
	        private System.Collections.ArrayList  m_aEventSinkHelpers;
	        private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
	        
	        /// <summary>
	        /// The identifier below must name the same interface listed in AllPurposeClass's
	        /// ComSourceInterfaces attribute. Otherwise this class fires no events through this
	        /// provider.
	        /// </summary>
	        private void Init()
	        {
	            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
	            System.Guid eventsInterfaceIID = new System.Guid(new byte[] {
	                                                                   0x8f, 0x18, 0x47, 0xdf, 0xdf, 0xb1, 0x78, 0x4a, 
	                                                                   0x8f, 0x3b, 0x17, 0x4f, 0x8a, 0xfc, 0x5, 0x17});
	            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceIID, out pConnectionPoint);
	            m_ConnectionPoint = pConnectionPoint;
	            m_aEventSinkHelpers = new System.Collections.ArrayList();
	        }
	        
	        /// <summary>
	        /// The cast fails for any object that is not a connection point container.
	        /// </summary>
	        public _IAllPurposeEvents_EventProvider(object pContainer)
	        {
	            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
	        }
	        
	        public void Dispose()
	        {
	            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
	            System.GC.SuppressFinalize(this);
	        }
	    }

	/// <summary>
	/// ComImport with a Guid makes "new AllPurposeClass()" create the native object by this class
	/// identifier. ComSourceInterfaces takes names separated by \0 and ending in a double \0. That
	/// is why the event interface name is followed by two \0 characters.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.Guid("A9A3AF94-3F5E-4ACE-9B70-3F587929066F"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ComSourceInterfaces("ATL_PPTAutomation._IAllPurposeEvents\0\0")]
	    public class AllPurposeClass : ATL_PPTAutomation.IAllPurpose, ATL_PPTAutomation.AllPurpose, ATL_PPTAutomation._IAllPurposeEvents_Event
	    {
	        /// <summary>
	        /// The runtime supplies the body and forwards the call to the native object. DispId(1)
	        /// is the dispatch identifier that late-bound callers use for this method. The string
	        /// is passed as a BSTR, so a null string reaches the native side as a null BSTR.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime), System.Runtime.InteropServices.DispId(1)]
	        public virtual extern void CalculatePictureFileWidthAndHeight([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileNameWithPath_in);
	    }

	/// <summary>
	/// This class lists no ComSourceInterfaces, so unlike AllPurposeClass it exposes no events to
	/// managed handlers.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.Guid("48FB462C-A4E3-4B9C-B414-C74A079FE790")]
	    public class Common1Class : ATL_PPTAutomation.ICommon1, ATL_PPTAutomation.Common1
	    {
	        /// <summary>
	        /// None of these members carries a body or a DispId. Each call is forwarded by the
	        /// runtime to the native object through its interface.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void StartAutomation();
	        /// <summary>
	        /// The path is marshaled as a BSTR. Any failing HRESULT from the native side surfaces
	        /// as an exception.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void PublishPresentationToThePath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void SaveAs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFullPath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void Save();
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void DeleteTextsOfAllShapesInAllSlides();
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();
	        /// <summary>
	        /// Takes the full path as one BSTR. DetachPresentation takes no argument.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void AttachPresentation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void DetachPresentation();
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void AttachActivePresentation();
	        /// <summary>
	        /// Both paths are passed through unchanged as BSTRs.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreatePresentationInfoXMLfile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFilePath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreateToolBar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrToolBarCaption_in);
	        /// <summary>
	        /// Every string argument is marshaled as a BSTR. The int button identifier is passed by
	        /// value.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void InsertButtonToTheToolbar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrToolBarCaption_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrButtonCaption_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void InsertIconButtonToTheToolbar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrToolBarCaption_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrBmpFilePath_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrButtonCaption_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrButtonOnAction_in, int iButtonID_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void AddVBAaddin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void RemoveVBAAddin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrVBAAddinFileName_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void RemoveToolBar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrToolBarCaption_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void UnloadVBAAddin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrVABAddinName_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void SetSavedOn();
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void SetSavedOff();
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLFileForPowerPoint2007([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void Remove_gfxdata_FromAllPublishedHTMSlides([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPublishedPath_in);
	        /// <summary>
	        /// SpecialName together with the get_ prefix marks this as the getter of a property
	        /// that takes the path as a parameter. Unlike SaveAs it returns an int, which the
	        /// runtime takes from the native call's result.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime), System.Runtime.CompilerServices.SpecialName]
	        public virtual extern int get_SavePresentationAs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFullPath_in);
	        /// <summary>
	        /// This takes one more path than CreateMainSequenceInfoXMLFileForPowerPoint2007. All
	        /// three paths are marshaled as BSTRs.
	        /// </summary>
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreateMainSequenceInfoXMLUsingIntermediateXML2007([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath_in, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrIntermediateXMLFilePath_in);
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	        public virtual extern void CreateIntermediateXMLForPPT2007([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPPTXZipFilePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrInterMediateXmlFilePath);
	        /// <summary>
	        /// Read-only properties appended to ICommon1; the runtime forwards the getters like the
	        /// methods above.
	        /// </summary>
	        public virtual extern int PowerPointVersionNumber { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
	        public virtual extern string PresentationName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
	        public virtual extern string PresentationNameWithFullPath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
	    }
}
