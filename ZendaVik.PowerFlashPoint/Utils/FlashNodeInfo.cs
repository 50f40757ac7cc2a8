using System.Drawing;

namespace ZendaVik.Utils.FlashConverter
{
    /// <summary>
    /// Alignment of the text in a Text2 node.
    /// </summary>
    public enum enumTextAlignment
    {
        LEFT,
        tjJustify
    }

    /// <summary>
    /// Movie settings written into the Header node of a Flash XML document.
    /// </summary>
    public struct MovieAttributes
    {
        /// <summary>Frame origin and size in pixels.</summary>
        public int left, top, width, height;
        /// <summary>Frames per second.</summary>
        public float frameRate;
        /// <summary>Flash player version of the SWF.</summary>
        public byte version;
        /// <summary>True to write a zlib-compressed SWF.</summary>
        public bool compressed;
        /// <summary>JPEG quality (0 to 100) for bitmaps in the movie.</summary>
        public int jpegQuality;
        /// <summary>Background colour of the movie; white when not set.</summary>
        public Color bgColor;

        /// <summary>
        /// Sets every attribute but the background colour, e.g. (0, 0, 720, 540, 12, 8, true, 100)
        /// for a 720x540 movie at 12 frames per second for Flash 8, compressed, with JPEG quality
        /// 100.
        /// </summary>
        public void SetAttributes(int left, int top, int width, int height, float frameRate, byte version, bool compressed, int jpegQuality)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            this.frameRate = frameRate;
            this.version = version;
            this.compressed = compressed;
            this.jpegQuality = jpegQuality;
        }
    }

    /// <summary>
    /// Fill of a rectangle shape: style "1" is a solid colour, style "2" an image file.
    /// </summary>
    public class FillStyleNodeInfo
    {
        public string style;
        public Color color;
        /// <summary>True to keep the colour's alpha; otherwise the colour is opaque.</summary>
        public bool hasAlpha;
        public string imageFileName;
        /// <summary>How the image fills the rectangle; the converter uses 1.</summary>
        public int imageFillMode;

        /// <summary>
        /// Makes this a solid colour fill (style "1").
        /// </summary>
        public void SetColorFillInfo(Color color, bool hasAlpha)
        {
            this.style = "1";
            this.color = color;
            this.hasAlpha = hasAlpha;
        }
    }

    /// <summary>
    /// A rectangle shape definition; the rectangle is in pixels.
    /// </summary>
    public class ShapeNodeInfo
    {
        public string id;
        public string type = "rectangle";
        public Rectangle rectangle;
        public FillStyleNodeInfo fillInfo;
    }

    /// <summary>
    /// A static text definition drawn with a font node's font.
    /// </summary>
    public class Text2NodeInfo
    {
        public string id;
        public string fontID;
        public string contentText;
        public Color textColor;
        /// <summary>0 (transparent) to 255 (opaque).</summary>
        public int alpha;
        public int left;
        public int top;
        public enumTextAlignment textAlignment;
    }

    /// <summary>
    /// An edit text definition; with isContentHTML the content is HTML text.
    /// </summary>
    public class TextEditNodeInfo
    {
        public string id;
        public string fontID;
        public string contentText;
        public Color color;
        public Rectangle rectangle;
        public bool readOnly;
        public bool noSelect;
        public bool autoSize;
        public bool isContentHTML;
    }

    /// <summary>
    /// A button definition: the ids of the objects shown for its up, over and down states and of
    /// the object used as its hit area, and its button script.
    /// </summary>
    public class ButtonNodeInfo
    {
        public string id;
        public string hasMenu;
        public string advanceMode;
        public string objectIDUp;
        public string objectIDOver;
        public string objectIDDown;
        public string objectIDHitTest;
        public string script;
    }

    /// <summary>
    /// A font to embed in the movie.
    /// </summary>
    public class FontInfo
    {
        public string Name { get; private set; }
        public int Size { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }
        internal bool HasLayout { get; private set; }
        internal bool WideCodes { get; private set; }
        internal int LanguageCode { get; private set; }

        /// <summary>
        /// Sets the font, e.g. ("Arial", 18, true, false, true, true, 0).
        /// </summary>
        /// <param name="name">Font name.</param>
        /// <param name="size">Size in points.</param>
        /// <param name="bold">Bold face.</param>
        /// <param name="italic">Italic face.</param>
        /// <param name="hasLayout">Embed the layout (advances and bounds) needed for text fields.</param>
        /// <param name="wideCodes">Use 16-bit (Unicode) character codes.</param>
        /// <param name="languageCode">SWF language code; 0 for none.</param>
        public void SetFontInfo(string name, int size, bool bold, bool italic, bool hasLayout, bool wideCodes, int languageCode)
        {
            Name = name;
            Size = size;
            Bold = bold;
            Italic = italic;
            HasLayout = hasLayout;
            WideCodes = wideCodes;
            LanguageCode = languageCode;
        }
    }
}
