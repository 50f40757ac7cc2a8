using System.Drawing;
using System.IO;
using System.Xml;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
using ZendaVik.PowerFlashPoint.PowerPointToXMLConverter;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the Flash XML of the thumbnail strip: a row of buttons, one per slide thumbnail
	/// (Slide1.jpg, Slide2.jpg, ... while they exist), each going to its slide in the
	/// presentation movie. The button of thumbnail n shows its frame in ImageborderColor, in
	/// MouseOverColor under the mouse and in SelColor when pressed.
	/// </summary>
	public class ThumbnailButtonStripFlashXmlCreator
	{
		public int jpegCompression = 100;

		private string m_sInstallFolder;
		private ButtonStripInfo m_buttonStripInfo;

		public void SetInstallPathFolder(string installFolder)
		{
			m_sInstallFolder = installFolder;
		}

		/// <summary>
		/// Reads the strip settings, one element per ButtonStripInfo field:
		/// &lt;ButtonStripInfo&gt;&lt;Width&gt;785&lt;/Width&gt;&lt;SpaceBetweenButtons&gt;5&lt;/SpaceBetweenButtons&gt;
		/// &lt;ButtonWidth&gt;88&lt;/ButtonWidth&gt;&lt;ButtonHeight&gt;66&lt;/ButtonHeight&gt;&lt;BackgroundColor&gt;#375C95&lt;/BackgroundColor&gt;
		/// &lt;SelColor&gt;#FFCC00&lt;/SelColor&gt;&lt;MouseOverColor&gt;#FFFFFF&lt;/MouseOverColor&gt;
		/// &lt;ImageborderColor&gt;#000000&lt;/ImageborderColor&gt;&lt;Directory&gt;&lt;/Directory&gt;&lt;/ButtonStripInfo&gt;
		/// Sizes are in pixels and colours "#RRGGBB". Directory is the folder of the thumbnails,
		/// relative to the install folder; empty means the converter's own thumbnails
		/// (Temp\Thumbnails under the PowerFlashPoint temp folder).
		/// </summary>
		public void LoadButtonStripInfo(string infoXmlPath)
		{
			XmlElement info = LoadInfo(infoXmlPath);
			m_buttonStripInfo.Width = int.Parse(info["Width"].InnerText);
			m_buttonStripInfo.SpaceBetweenButtons = int.Parse(info["SpaceBetweenButtons"].InnerText);
			m_buttonStripInfo.ButtonWidth = int.Parse(info["ButtonWidth"].InnerText);
			m_buttonStripInfo.ButtonHeight = int.Parse(info["ButtonHeight"].InnerText);
			m_buttonStripInfo.BackgroundColor = ColorTranslator.FromHtml(info["BackgroundColor"].InnerText);
			m_buttonStripInfo.SelColor = ColorTranslator.FromHtml(info["SelColor"].InnerText);
			m_buttonStripInfo.MouseOverColor = ColorTranslator.FromHtml(info["MouseOverColor"].InnerText);
			m_buttonStripInfo.ImageborderColor = ColorTranslator.FromHtml(info["ImageborderColor"].InnerText);
			m_buttonStripInfo.Directory = info["Directory"].InnerText;
		}

		public void CreateButtonStripXml(string xmlPath)
		{
			ButtonStripInfo info = m_buttonStripInfo;
			string thumbnailFolder = "";
			PowerFlashPointGeneralClass.GetPFPTempFolder(ref thumbnailFolder);
			thumbnailFolder += @"Temp\Thumbnails";
			if (info.Directory != "")
				thumbnailFolder = m_sInstallFolder + info.Directory;
			GeneralFunctions.AppendSlashIfNecessary(ref thumbnailFolder);

			FlashXMLDocWriter writer = CreateStripMovie(info.Width, info.ButtonHeight + 2 * info.SpaceBetweenButtons, info.BackgroundColor, jpegCompression);
			AddRectangle(writer, "BorderUpID", info.ButtonWidth, info.ButtonHeight, info.ImageborderColor);
			AddRectangle(writer, "BorderOverID", info.ButtonWidth, info.ButtonHeight, info.MouseOverColor);
			AddRectangle(writer, "BorderDownID", info.ButtonWidth, info.ButtonHeight, info.SelColor);

			for (int n = 1; File.Exists(thumbnailFolder + "Slide" + n + ".jpg"); n++)
			{
				int left = info.SpaceBetweenButtons + (n - 1) * (info.ButtonWidth + info.SpaceBetweenButtons);

				ShapeNodeInfo thumbInfo = new ShapeNodeInfo();
				thumbInfo.id = "Thumb" + n;
				thumbInfo.rectangle = new Rectangle(0, 0, info.ButtonWidth - 4, info.ButtonHeight - 4);
				thumbInfo.fillInfo = new FillStyleNodeInfo();
				thumbInfo.fillInfo.style = PPTtoXMLConstants.ShapeFillStyleImage;
				thumbInfo.fillInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
				thumbInfo.fillInfo.imageFileName = thumbnailFolder + "Slide" + n + ".jpg";
				writer.AddRectangleShapeNode(thumbInfo);

				// The button draws the frame; the thumbnail lies on it, 2 pixels in.
				AddButton(writer, "ThumbBtn" + n, "BorderUpID", "BorderOverID", "BorderDownID", n);
				writer.AddPlaceObjectNode("ThumbBtn" + n, (2 * n).ToString(), "Button", true);
				writer.AddTranslateNode(left, info.SpaceBetweenButtons, true);
				writer.AddPlaceObjectNode(thumbInfo.id, (2 * n + 1).ToString(), "Shape", true);
				writer.AddTranslateNode(left + 2, info.SpaceBetweenButtons + 2, true);
			}
			writer.AddScriptNode("stop();", true);
			writer.AddShowFrameNode(1, true);
			writer.SaveDocument(xmlPath);
		}

		internal static XmlElement LoadInfo(string infoXmlPath)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(infoXmlPath);
			return xmlDoc.DocumentElement;
		}

		internal static FlashXMLDocWriter CreateStripMovie(int width, int height, Color backgroundColor, int jpegQuality)
		{
			FlashXMLDocWriter writer = new FlashXMLDocWriter();
			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes(0, 0, width, height, 24, 7, true, jpegQuality);
			movieAttributes.bgColor = backgroundColor;
			writer.CreateMovieHeaderNode(movieAttributes);
			return writer;
		}

		internal static void AddRectangle(FlashXMLDocWriter writer, string id, int width, int height, Color color)
		{
			ShapeNodeInfo shapeInfo = new ShapeNodeInfo();
			shapeInfo.id = id;
			shapeInfo.rectangle = new Rectangle(0, 0, width, height);
			shapeInfo.fillInfo = new FillStyleNodeInfo();
			shapeInfo.fillInfo.SetColorFillInfo(color, false);
			writer.AddRectangleShapeNode(shapeInfo);
		}

		/// <summary>
		/// Adds a button that shows slide n of the presentation movie (its frame n + 1).
		/// </summary>
		internal static void AddButton(FlashXMLDocWriter writer, string id, string upID, string overID, string downID, int n)
		{
			ButtonNodeInfo buttonInfo = new ButtonNodeInfo();
			buttonInfo.id = id;
			buttonInfo.hasMenu = "false";
			buttonInfo.advanceMode = "true";
			buttonInfo.objectIDUp = upID;
			buttonInfo.objectIDOver = overID;
			buttonInfo.objectIDDown = downID;
			buttonInfo.objectIDHitTest = upID;
			buttonInfo.script = "on(release){_global.PFPPres.gotoAndStop(" + (n + 1) + ");}";
			writer.AddButtonNode(buttonInfo);
		}
	}
}
