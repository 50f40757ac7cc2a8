using System.Runtime.InteropServices;
using System;


namespace ZendaVik.PowerFlashPoint.PFPConverterSDK
{
    /// <summary>
    /// Represents the com class IPFPConverter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPFPConverter
    {
        /// <summary>
        /// Sets the PFP settings configuration.
        /// </summary>
        /// <param name="s">The s object.</param>
        bool SetSettings(IPFPSettings s);

        /// <summary>
        /// Called when setting the presentation index
        /// </summary>
        /// <param name="index">Index of the PPT presentation</param>
        bool OnSetPresentationIndex(int index);

        /// <summary>
        /// Converts the PPT file into PowerFLashPoint
        /// </summary>
        /// <param name="sOutputFilePath">The s out put file path.</param>
        int ConvertPresentation(ref string sOutputFilePath);

        /// <summary>
        /// Called when converting the active presentation.
        /// </summary>
        bool ConvertActivePresentation();

        /// <summary>
        /// Adds a listener for conversion events.
        /// </summary>
        /// <param name="ev">The ev.</param>
        void AddEventListner(IPFPConverterSDKEvents ev);

        /// <summary>
        /// Gets the last error message.
        /// </summary>
        /// <param name="sErrorMsg">The s error MSG.</param>
        void GetLastErrorMessage(ref string sErrorMsg);
    }
}
