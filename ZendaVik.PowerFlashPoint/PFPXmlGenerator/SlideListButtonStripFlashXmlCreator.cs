using System.Drawing;
using System.Xml;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the Flash XML of the slide list strip: a column of text buttons, one per entry of
	/// the slide list file, each going to its slide in the presentation movie. A button is
	/// ButtonColor, SelColor under the mouse and when pressed, with its text in TextColor.
	/// </summary>
	public class SlideListButtonStripFlashXmlCreator
	{
		public int jpegCompression = 100;

		private string m_sSlideListXmlPath;
		private SlideListButtonStripInfo m_buttonStripInfo;

		/// <summary>
		/// Sets the slide list file written by SlideListXmlCreator.
		/// </summary>
		public void SetSlideListXmlPath(string slideListXmlPath)
		{
			m_sSlideListXmlPath = slideListXmlPath;
		}

		/// <summary>
		/// Reads the strip settings, one element per SlideListButtonStripInfo field:
		/// &lt;SlideListButtonStripInfo&gt;&lt;Width&gt;200&lt;/Width&gt;&lt;SpaceBetweenButtons&gt;2&lt;/SpaceBetweenButtons&gt;
		/// &lt;ButtonWidth&gt;196&lt;/ButtonWidth&gt;&lt;ButtonHeight&gt;20&lt;/ButtonHeight&gt;&lt;BackgroundColor&gt;#375C95&lt;/BackgroundColor&gt;
		/// &lt;SelColor&gt;#FFCC00&lt;/SelColor&gt;&lt;ButtonColor&gt;#FFFFFF&lt;/ButtonColor&gt;&lt;TextColor&gt;#000000&lt;/TextColor&gt;
		/// &lt;/SlideListButtonStripInfo&gt;
		/// Sizes are in pixels and colours "#RRGGBB".
		/// </summary>
		public void LoadButtonStripSlideListInfo(string infoXmlPath)
		{
			XmlElement info = ThumbnailButtonStripFlashXmlCreator.LoadInfo(infoXmlPath);
			m_buttonStripInfo.Width = int.Parse(info["Width"].InnerText);
			m_buttonStripInfo.SpaceBetweenButtons = int.Parse(info["SpaceBetweenButtons"].InnerText);
			m_buttonStripInfo.ButtonWidth = int.Parse(info["ButtonWidth"].InnerText);
			m_buttonStripInfo.ButtonHeight = int.Parse(info["ButtonHeight"].InnerText);
			m_buttonStripInfo.BackgroundColor = ColorTranslator.FromHtml(info["BackgroundColor"].InnerText);
			m_buttonStripInfo.SelColor = ColorTranslator.FromHtml(info["SelColor"].InnerText);
			m_buttonStripInfo.ButtonColor = ColorTranslator.FromHtml(info["ButtonColor"].InnerText);
			m_buttonStripInfo.TextColor = ColorTranslator.FromHtml(info["TextColor"].InnerText);
		}

		public void CreateButtonStripSlideListXml(string xmlPath)
		{
			SlideListButtonStripInfo info = m_buttonStripInfo;
			XmlNodeList slides = ThumbnailButtonStripFlashXmlCreator.LoadInfo(m_sSlideListXmlPath).SelectNodes("Slide");

			FlashXMLDocWriter writer = ThumbnailButtonStripFlashXmlCreator.CreateStripMovie(info.Width,
				info.SpaceBetweenButtons + slides.Count * (info.ButtonHeight + info.SpaceBetweenButtons), info.BackgroundColor, jpegCompression);
			ThumbnailButtonStripFlashXmlCreator.AddRectangle(writer, "ButtonUpID", info.ButtonWidth, info.ButtonHeight, info.ButtonColor);
			ThumbnailButtonStripFlashXmlCreator.AddRectangle(writer, "ButtonSelID", info.ButtonWidth, info.ButtonHeight, info.SelColor);
			FontInfo fontInfo = new FontInfo();
			fontInfo.SetFontInfo("Arial", 10, false, false, true, true, 0);
			writer.AddFontNode(fontInfo, "SlideListFontID");

			int row = 0;
			foreach (XmlElement slide in slides)
			{
				int n = int.Parse(slide.GetAttribute("Index"));
				int top = info.SpaceBetweenButtons + row * (info.ButtonHeight + info.SpaceBetweenButtons);
				row++;

				Text2NodeInfo textInfo = new Text2NodeInfo();
				textInfo.id = "SlideText" + n;
				textInfo.fontID = "SlideListFontID";
				textInfo.contentText = n + ". " + slide.GetAttribute("Text");
				textInfo.textColor = info.TextColor;
				textInfo.alpha = 255;
				textInfo.textAlignment = enumTextAlignment.LEFT;
				writer.AddText2Node(textInfo);

				ThumbnailButtonStripFlashXmlCreator.AddButton(writer, "SlideBtn" + n, "ButtonUpID", "ButtonSelID", "ButtonSelID", n);
				writer.AddPlaceObjectNode("SlideBtn" + n, (2 * row).ToString(), "Button", true);
				writer.AddTranslateNode(info.SpaceBetweenButtons, top, true);
				writer.AddPlaceObjectNode(textInfo.id, (2 * row + 1).ToString(), "Text", true);
				writer.AddTranslateNode(info.SpaceBetweenButtons + 4, top + 2, true);
			}
			writer.AddScriptNode("stop();", true);
			writer.AddShowFrameNode(1, true);
			writer.SaveDocument(xmlPath);
		}
	}
}
