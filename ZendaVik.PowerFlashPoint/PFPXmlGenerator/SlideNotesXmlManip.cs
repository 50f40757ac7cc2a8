using System.Xml;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the notes file (Temp\SlideNotes.xml) that PresentationXmlCreator reads:
	/// &lt;SlideNotes&gt;&lt;Note SlideIndex="3"&gt;notes text&lt;/Note&gt;...&lt;/SlideNotes&gt;
	/// with one Note element per AddNote call, in call order (the order of the converted slides).
	/// SlideIndex is the slide number.
	/// </summary>
	public class SlideNotesXmlManip
	{
		private XmlDocument m_xmlDoc;

		public void Create()
		{
			m_xmlDoc = new XmlDocument();
			m_xmlDoc.AppendChild(m_xmlDoc.CreateElement("SlideNotes"));
		}

		public void AddNote(int slideIndex, string notes)
		{
			XmlElement note = m_xmlDoc.CreateElement("Note");
			note.SetAttribute("SlideIndex", slideIndex.ToString());
			note.InnerText = notes;
			m_xmlDoc.DocumentElement.AppendChild(note);
		}

		public void SaveFile(string filePath)
		{
			m_xmlDoc.Save(filePath);
		}
	}
}
