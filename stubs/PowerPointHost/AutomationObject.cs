// Stands in for PowerPoint and its ATL automation server: what every automation class of the
// stand-in shares, that is attaching to a presentation and drawing slide and shape images.
// There is no renderer: a slide image is its background colour (or picture) with each visible
// shape drawn as its picture or, when its fill is visible, as a rectangle in its ForeColor.

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// Base of the automation classes: StartAutomation attaches to the presentation the SDK chose,
    /// AttachPresentation to a file of its own, and an object used without either works on the
    /// presentation StartAutomation would choose.
    /// </summary>
    public abstract class AutomationObject
    {
        Presentation presentation;

        internal Presentation Pres
        {
            get { return presentation ?? (presentation = PowerPointApplication.Selected()); }
        }

        public void StartAutomation()
        {
            presentation = PowerPointApplication.Selected();
        }

        public void AttachPresentation(string bstrPresentationNameWithFullPath_in)
        {
            presentation = PowerPointApplication.Attach(bstrPresentationNameWithFullPath_in);
        }

        public void AttachActivePresentation()
        {
            presentation = PowerPointApplication.ActivePresentation;
        }

        public void DetachPresentation()
        {
            presentation = null;
        }

        /// <summary>Draws a slide at the given size, with its visible shapes or without any.</summary>
        internal Bitmap DrawSlide(XmlElement slide, int width, int height, bool withShapes)
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(ToColor(Presentation.Colour(slide, "BackgroundColor", 0xFFFFFF)));
                string picture = Presentation.Str(slide, "BackgroundPicture", "");
                if (picture != "" && File.Exists(Pres.Resolve(picture)))
                    using (Image bg = Image.FromFile(Pres.Resolve(picture)))
                        g.DrawImage(bg, 0, 0, width, height);
                float scaleX = width / Pres.SlideWidth, scaleY = height / Pres.SlideHeight;
                foreach (XmlElement shape in slide.SelectNodes("Shape"))
                    if (withShapes && !Pres.HiddenShapes.Contains(shape))
                        DrawShape(g, shape, Presentation.Num(shape, "Left", 0) * scaleX, Presentation.Num(shape, "Top", 0) * scaleY,
                            Presentation.Num(shape, "Width", 0) * scaleX, Presentation.Num(shape, "Height", 0) * scaleY);
            }
            return image;
        }

        /// <summary>Draws one shape into the rectangle given.</summary>
        internal void DrawShape(Graphics g, XmlElement shape, float left, float top, float width, float height)
        {
            if (Presentation.Int(shape, "FillVisible", 0) != 0)
                using (Brush fill = new SolidBrush(ToColor(Presentation.Colour(shape, "ForeColor", 0xFFFFFF))))
                    g.FillRectangle(fill, left, top, width, height);
            string picture = Presentation.Str(shape, "ImagePath", "");
            if (picture != "" && File.Exists(Pres.Resolve(picture)))
                using (Image image = Image.FromFile(Pres.Resolve(picture)))
                    g.DrawImage(image, left, top, width, height);
            if (Presentation.Int(shape, "LineVisible", 0) != 0)
                g.DrawRectangle(Pens.Black, left, top, width - 1, height - 1);
        }

        /// <summary>
        /// Saves an image where the caller asked. JPEG takes the quality given; EMF has no encoder
        /// here, so an "EMF" file holds the same picture as PNG.
        /// </summary>
        internal static void SaveImage(Bitmap image, string path, ImageFormat format, int jpegQuality)
        {
            path = Presentation.Local(path);
            if (format == ImageFormat.Jpeg)
            {
                EncoderParameters quality = new EncoderParameters(1);
                quality.Param[0] = new EncoderParameter(Encoder.Quality, (long)jpegQuality);
                image.Save(path, Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid), quality);
            }
            else
                image.Save(path, format == ImageFormat.Emf ? ImageFormat.Png : format);
            image.Dispose();
        }

        /// <summary>Office colours are 0x00BBGGRR.</summary>
        internal static Color ToColor(int bgr)
        {
            return Color.FromArgb(bgr & 0xFF, (bgr >> 8) & 0xFF, (bgr >> 16) & 0xFF);
        }
    }
}
