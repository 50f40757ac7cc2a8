using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PowerFlashPoint {
    /// <summary>
    /// Coclass interface: it carries the IID of the default interface and names its class, so
    /// "new PresentationConverter()" creates a PresentationConverterClass. The event interface in
    /// the list makes the converter's events reachable through it.
    /// </summary>
    [ComImport]
    [Guid("417470F0-17DD-47BC-8545-3DF48AEE30BF")]
    [CoClass(typeof(PresentationConverterClass))]
    public interface PresentationConverter : IPresentationConverter, _IPresentationConverterEvents_Event {
    }

    /// <summary>
    /// The .NET events of the _IPresentationConverterEvents source interface. ComEventInterface
    /// names the provider that the runtime creates over a converter object to relay them.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IPresentationConverterEvents), typeof(_IPresentationConverterEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPresentationConverterEvents_Event {
        event _IPresentationConverterEvents_OnConversionStartEventHandler OnConversionStart;
        event _IPresentationConverterEvents_OnConversionEndEventHandler OnConversionEnd;
        event _IPresentationConverterEvents_OnConversionProgressEventHandler OnConversionProgress;
        event _IPresentationConverterEvents_OnSlideConversionStartEventHandler OnSlideConversionStart;
        event _IPresentationConverterEvents_OnSlideConversionProgressEventHandler OnSlideConversionProgress;
        event _IPresentationConverterEvents_OnSlideConversionEndEventHandler OnSlideConversionEnd;
    }

    /// <summary>
    /// The provider's add_X/remove_X methods are the accessors of these events.
    /// </summary>
    internal sealed partial class _IPresentationConverterEvents_EventProvider {
        event _IPresentationConverterEvents_OnConversionStartEventHandler _IPresentationConverterEvents_Event.OnConversionStart { add { add_OnConversionStart(value); } remove { remove_OnConversionStart(value); } }
        event _IPresentationConverterEvents_OnConversionEndEventHandler _IPresentationConverterEvents_Event.OnConversionEnd { add { add_OnConversionEnd(value); } remove { remove_OnConversionEnd(value); } }
        event _IPresentationConverterEvents_OnConversionProgressEventHandler _IPresentationConverterEvents_Event.OnConversionProgress { add { add_OnConversionProgress(value); } remove { remove_OnConversionProgress(value); } }
        event _IPresentationConverterEvents_OnSlideConversionStartEventHandler _IPresentationConverterEvents_Event.OnSlideConversionStart { add { add_OnSlideConversionStart(value); } remove { remove_OnSlideConversionStart(value); } }
        event _IPresentationConverterEvents_OnSlideConversionProgressEventHandler _IPresentationConverterEvents_Event.OnSlideConversionProgress { add { add_OnSlideConversionProgress(value); } remove { remove_OnSlideConversionProgress(value); } }
        event _IPresentationConverterEvents_OnSlideConversionEndEventHandler _IPresentationConverterEvents_Event.OnSlideConversionEnd { add { add_OnSlideConversionEnd(value); } remove { remove_OnSlideConversionEnd(value); } }
    }

    /// <summary>
    /// The coclass's events; the runtime routes them to the provider named on the event interface.
    /// </summary>
    public partial class PresentationConverterClass {
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnConversionStartEventHandler OnConversionStart;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnConversionEndEventHandler OnConversionEnd;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnConversionProgressEventHandler OnConversionProgress;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnSlideConversionStartEventHandler OnSlideConversionStart;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnSlideConversionProgressEventHandler OnSlideConversionProgress;

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IPresentationConverterEvents_OnSlideConversionEndEventHandler OnSlideConversionEnd;
    }
}
