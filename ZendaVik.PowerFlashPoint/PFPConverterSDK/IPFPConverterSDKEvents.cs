using System.Runtime.InteropServices;
using System;


namespace ZendaVik.PowerFlashPoint.PFPConverterSDK
{
    /// <summary>
    /// COM callback interface the client implements and hands to AddEventListner; IUnknown-only, so
    /// late-bound script clients cannot implement it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPFPConverterSDKEvents
    {
        /// <summary>
        /// Called when the conversion has been initialized successfully on conversion start.
        /// </summary>
        void OnInitConversion();

        /// <summary>
        /// Called When Conversion has been initialized successfully.
        /// </summary>
        /// <param name="totalNoOfSlides">Total no of Slides in the active presentation.</param>
        void OnConversionStart(int totalNoOfSlides);

        /// <summary>
        /// Called during Slide Conversion Progress.
        /// </summary>
        /// <param name="sMessage">Current Slide Conversion Progress Message</param>
        /// <param name="iCurrentSlide">Current Slide Conversion index.</param>
        void OnConversionProgress(string sMessage, int iCurrentSlide);

        /// <summary>
        /// Called when Conversion is finished.
        /// </summary>
        void OnConversionEnd();

        /// <summary>
        /// Per-slide counterpart of OnConversionStart, giving how many items the current slide will
        /// report through OnSlideConversionProgress.
        /// </summary>
        void OnSlideConversionStart(int iTotalNoOfItems);

        ///<summary>
        /// Called during Slide Conversion Progress.
        ///</summary>
        ///<param name="sMessage">Current Slide Conversion Progress Message</param>
        ///<param name="itemIndex">Current Slide Conversion index.</param>
        void OnSlideConversionProgress(string sMessage, int itemIndex);

        /// <summary>
        /// Closes the sequence begun by OnSlideConversionStart for the current slide.
        /// </summary>
        void OnSlideConversionEnd();
        
    }
    
}
