/*
 * Wraps a native presentation converter for .NET callers. PresentationConverterClass sends
 * OpenPresentation, ClosePresentation and Convert to the COM object. The COM object reports
 * progress by calling back into a _IPresentationConverterEvents implementation.
 * _IPresentationConverterEvents_SinkHelper is that implementation: each callback it receives goes
 * to the matching delegate field if one is set, and is dropped otherwise. The delegate types
 * mirror the callback signatures one for one, so handlers get the same counts, descriptions and
 * indices the native side sends.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PowerFlashPoint {
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so native code reaches
    /// this object only through _IPresentationConverterEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPresentationConverterEvents_SinkHelper : _IPresentationConverterEvents {
        /// <summary>
        /// Each handler field is public and starts null; a null field means that callback is
        /// silently ignored.
        /// </summary>
        public _IPresentationConverterEvents_OnConversionStartEventHandler m_OnConversionStartDelegate;

        public _IPresentationConverterEvents_OnConversionEndEventHandler m_OnConversionEndDelegate;

        public _IPresentationConverterEvents_OnConversionProgressEventHandler m_OnConversionProgressDelegate;

        public _IPresentationConverterEvents_OnSlideConversionStartEventHandler m_OnSlideConversionStartDelegate;

        public _IPresentationConverterEvents_OnSlideConversionProgressEventHandler m_OnSlideConversionProgressDelegate;

        public _IPresentationConverterEvents_OnSlideConversionEndEventHandler m_OnSlideConversionEndDelegate;

        /// <summary>
        /// Integer cookie kept next to the handlers; the constructor sets it to zero and no member
        /// of this class reads it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check comes first because invoking a null delegate would throw
        /// NullReferenceException back into the native caller; the other five callbacks follow the
        /// same pattern.
        /// </summary>
        public void OnConversionStart(int slidesCount) {
            if (this.m_OnConversionStartDelegate != null) {
                this.m_OnConversionStartDelegate(slidesCount);
                return;
            }
        }
        
        public void OnConversionEnd() {
            if (this.m_OnConversionEndDelegate != null) {
                this.m_OnConversionEndDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The BStr has already been marshalled to a managed string, which is null when the native
        /// side passes a null BSTR, so handlers should allow for a null description.
        /// </summary>
        public void OnConversionProgress(string description, int slideIndex) {
            if (this.m_OnConversionProgressDelegate != null) {
                this.m_OnConversionProgressDelegate(description, slideIndex);
                return;
            }
        }
        
        public void OnSlideConversionStart(int itemsCount) {
            if (this.m_OnSlideConversionStartDelegate != null) {
                this.m_OnSlideConversionStartDelegate(itemsCount);
                return;
            }
        }
        
        public void OnSlideConversionProgress(string description, int itemIndex) {
            if (this.m_OnSlideConversionProgressDelegate != null) {
                this.m_OnSlideConversionProgressDelegate(description, itemIndex);
                return;
            }
        }
        
        public void OnSlideConversionEnd() {
            if (this.m_OnSlideConversionEndDelegate != null) {
                this.m_OnSlideConversionEndDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. It resets
        /// the cookie and every handler explicitly, although they would already hold these default
        /// values.
        /// </summary>
        internal _IPresentationConverterEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnConversionStartDelegate = null;
            this.m_OnConversionEndDelegate = null;
            this.m_OnConversionProgressDelegate = null;
            this.m_OnSlideConversionStartDelegate = null;
            this.m_OnSlideConversionProgressDelegate = null;
            this.m_OnSlideConversionEndDelegate = null;
        }
    }

    [ComImport]
    [ComSourceInterfaces("PowerFlashPoint._IPresentationConverterEvents\0\0")]
    [Guid("F3DCF659-BBF7-49DB-A7EB-6FB969DD2DD0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class PresentationConverterClass : IPresentationConverter, PresentationConverter, _IPresentationConverterEvents_Event {
        /// <summary>
        /// An extern InternalCall method has no managed body; the runtime sends the call to the
        /// underlying COM object. Each DispId here matches the one on IPresentationConverter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void OpenPresentation([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ClosePresentation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Convert([MarshalAs(UnmanagedType.BStr)] string OutputFileName);
    }

    /// <summary>
    /// Because this interface derives from IUnknown, native callers bind by vtable slot.
    /// Declaration order therefore fixes each method's slot, and reordering these methods would
    /// route callbacks to the wrong handler.
    /// </summary>
    [ComImport]
    [Guid("A7C55FD8-A891-4E13-8DDA-7F87539AE805")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IPresentationConverterEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversionStart(int SlidesCount);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversionEnd();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversionProgress([MarshalAs(UnmanagedType.BStr)] string Description, int SlideIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSlideConversionStart(int ItemsCount);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSlideConversionProgress([MarshalAs(UnmanagedType.BStr)] string Description, int ItemIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSlideConversionEnd();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of COM; they exist only for managed
    /// handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnConversionEndEventHandler();

    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnConversionProgressEventHandler([MarshalAs(UnmanagedType.BStr)] string Description, int SlideIndex);

    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnConversionStartEventHandler(int SlidesCount);

    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnSlideConversionEndEventHandler();

    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnSlideConversionProgressEventHandler([MarshalAs(UnmanagedType.BStr)] string Description, int ItemIndex);

    [ComVisible(false)]
    public delegate void _IPresentationConverterEvents_OnSlideConversionStartEventHandler(int ItemsCount);

    /// <summary>
    /// As a dual interface it can be called by vtable slot or by DispId, so both the declaration
    /// order and the ids 2, 3 and 5 must stay as they are.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("417470F0-17DD-47BC-8545-3DF48AEE30BF")]
    public interface IPresentationConverter {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OpenPresentation([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ClosePresentation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Convert([MarshalAs(UnmanagedType.BStr)] string OutputFileName);

    }
}
