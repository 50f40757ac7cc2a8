using System.Xml;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the transition file (Temp\TransInfo.xml) that PresentationXmlCreator reads:
	/// &lt;TransInfo&gt;&lt;Transition SlideIndex="3" EffectName="Fade" Speed="3" SoundFileName=""/&gt;...&lt;/TransInfo&gt;
	/// with one Transition element per AddTransInfo call, holding the TransInfo fields as they are
	/// (SlideIndex is the slide number).
	/// </summary>
	public class TransInfoXmlCreator
	{
		private XmlDocument m_xmlDoc;

		public void Create()
		{
			m_xmlDoc = new XmlDocument();
			m_xmlDoc.AppendChild(m_xmlDoc.CreateElement("TransInfo"));
		}

		public void AddTransInfo(TransInfo transInfo)
		{
			XmlElement transition = m_xmlDoc.CreateElement("Transition");
			transition.SetAttribute("SlideIndex", transInfo.SlideIndex);
			transition.SetAttribute("EffectName", transInfo.EffectName);
			transition.SetAttribute("Speed", transInfo.Speed);
			transition.SetAttribute("SoundFileName", transInfo.SoundFileName);
			m_xmlDoc.DocumentElement.AppendChild(transition);
		}

		public void SaveFile(string filePath)
		{
			m_xmlDoc.Save(filePath);
		}
	}
}
