/*
 * Declares a native function in GifToSwfDLL.dll that converts a GIF file into an SWF file.
 */
namespace GifSupport
{
    class GifToSwfDLL
    {
        [System.Runtime.InteropServices.DllImportAttribute("GifToSwfDLL.dll")]
        public static extern bool GifToSwfConvertion(string mGifPath, string mSwfPath, float mGifWidth, float mGifHeight, float mGifRotateAngle, float mFrameRate);

    }
}
