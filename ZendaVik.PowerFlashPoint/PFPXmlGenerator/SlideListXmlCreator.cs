using System.Xml;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the slide list file (Temp\SlideListInfo.xml) that SlideListButtonStripFlashXmlCreator
	/// reads: &lt;SlideList&gt;&lt;Slide Index="1" Text="Title Body"/&gt;...&lt;/SlideList&gt;
	/// with one Slide element per AddSlideListInfo call, in call order. Index is the position of the
	/// slide in the converted list and Text its outline text.
	/// </summary>
	public class SlideListXmlCreator
	{
		private XmlDocument m_xmlDoc;

		public void Create()
		{
			m_xmlDoc = new XmlDocument();
			m_xmlDoc.AppendChild(m_xmlDoc.CreateElement("SlideList"));
		}

		public void AddSlideListInfo(string text, string index)
		{
			XmlElement slide = m_xmlDoc.CreateElement("Slide");
			slide.SetAttribute("Index", index);
			slide.SetAttribute("Text", text);
			m_xmlDoc.DocumentElement.AppendChild(slide);
		}

		public void SaveFile(string filePath)
		{
			m_xmlDoc.Save(filePath);
		}
	}
}
