/*
 * Writes the XML of a one-frame Flash movie whose only content is a rectangle covering the whole
 * movie, filled by stretching the given background image. SetInfo has to run before
 * CreateFlashXML, because the same movie attributes give both the header and the rectangle's width
 * and height. SetBackgroundColor changes only their background colour. The shape's id ties the
 * rectangle to its placement, which is shown in the first frame before the document is saved.
 */
using System.Drawing;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.PowerFlashPoint.PowerPointToXMLConverter;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the Flash XML of a master background movie (MasterN.swf): one frame filled with
	/// the background image of the slide.
	/// </summary>
	public class MasterSlideXmlCreator
	{
		private MovieAttributes m_movieAttributes;

		public void SetInfo(int movieWidth, int movieHeight, byte version, float frameRate, int jpegQuality)
		{
			m_movieAttributes.SetAttributes(0, 0, movieWidth, movieHeight, frameRate, version, true, jpegQuality);
		}

		public void SetBackgroundColor(int red, int green, int blue)
		{
			m_movieAttributes.bgColor = Color.FromArgb(red, green, blue);
		}

		public void CreateFlashXML(string xmlPath, string backgroundImageFile)
		{
			FlashXMLDocWriter writer = new FlashXMLDocWriter();
			writer.CreateMovieHeaderNode(m_movieAttributes);

			ShapeNodeInfo shapeInfo = new ShapeNodeInfo();
			shapeInfo.id = "MasterBkgShpID";
			shapeInfo.rectangle = new Rectangle(0, 0, m_movieAttributes.width, m_movieAttributes.height);
			shapeInfo.fillInfo = new FillStyleNodeInfo();
			shapeInfo.fillInfo.style = PPTtoXMLConstants.ShapeFillStyleImage;
			shapeInfo.fillInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
			shapeInfo.fillInfo.imageFileName = backgroundImageFile;
			writer.AddRectangleShapeNode(shapeInfo);
			writer.AddPlaceObjectNode(shapeInfo.id, "1", "Shape", true);
			writer.AddShowFrameNode(1, true);
			writer.SaveDocument(xmlPath);
		}
	}
}
