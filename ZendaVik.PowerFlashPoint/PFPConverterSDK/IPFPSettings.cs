using System.Runtime.InteropServices;


namespace ZendaVik.PowerFlashPoint.PFPConverterSDK
{
    /// <summary>
    /// Represents the com class IPFPSettings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPFPSettings
    {
        /// <summary>
        /// Gets the JPEG quality.
        /// </summary>
        /// <param name="iVal">The i val.</param>
        void GetJPEGQuality(ref int iVal);
        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        /// <param name="iVal">The i val.</param>
        void GetFrameRate(ref int iVal);
        /// <summary>
        /// Gets the iscompressed.
        /// </summary>
        /// <param name="bVal">The b val.</param>
        void GetIscompressed(ref bool bVal);
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <param name="iVal">The i val.</param>
        void GetVersion(ref int iVal);
        /// <summary>
        /// Gets the create single SWF per slide.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetCreateSingleSWFperSlide(ref bool bVal);
        /// <summary>
        /// Gets the hide background button.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetHideBackgroundButton(ref bool bVal);
        /// <summary>
        /// Gets the custom animation behavior.
        /// </summary>
        /// <param name="sVal">The s val.</param>
        void GetCustomAnimationBehavior(ref string sVal);
        /// <summary>
        /// Gets the include slide tran.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetIncludeSlideTran(ref bool bVal);
        /// <summary>
        /// Gets the show powered link.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetShowPoweredLink(ref bool bVal);
        /// <summary>
        /// Gets the type of the player.
        /// </summary>
        /// <param name="sVal">The s val.</param>
        void GetPlayerType(ref string sVal);
        /// <summary>
        /// Gets the bg color.
        /// </summary>
        /// <param name="lVal">The l val.</param>
        void GetBgColor(ref int lVal);
        /// <summary>
        /// Gets the create package for cd.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetCreatePackageForCD(ref bool bVal);
        /// <summary>
        /// Gets the generate exe.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetGenerateEXE(ref bool bVal);
        /// <summary>
        /// Gets the include thumbnail.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetIncludeThumbnail(ref bool bVal);
        /// <summary>
        /// Gets the create thumbnail.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetCreateThumbnail(ref bool bVal);
        /// <summary>
        /// Gets the width of the thumbnail.
        /// </summary>
        /// <param name="iVal">The i val.</param>
        void GetThumbnailWidth(ref int iVal);
        /// <summary>
        /// Gets the height of the thumbnail.
        /// </summary>
        /// <param name="iVal">The i val.</param>
        void GetThumbnailHeight(ref int iVal);
        /// <summary>
        /// Gets the include hidden slides.
        /// </summary>
        /// <param name="bVal">if set to <c>true</c> [b val].</param>
        void GetIncludeHiddenSlides(ref bool bVal);
    }
}
