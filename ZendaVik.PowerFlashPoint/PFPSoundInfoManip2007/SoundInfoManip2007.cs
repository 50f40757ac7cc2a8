using System.Xml;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;

namespace ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007
{
    /// <summary>
    /// One sound inserted on a slide of a PowerPoint 2007 presentation; the fields mean what they
    /// mean in SoundInfo. soundFilename is the file name in the media folder of the saved copy
    /// (Temp\Publish\Modified\ppt\media).
    /// </summary>
    public struct SoundInfo2007
    {
        public int slideIndex;
        public int soundIndex;
        public string soundFilename;
        public int repeatCount;
        public int stopAfterSlide;
        public string soundObjectNameForACScript;
    }

    /// <summary>
    /// SoundInfoManip for PowerPoint 2007 and later: the sounds come from the intermediate XML.
    /// </summary>
    public class SoundInfoManip2007
    {
        private SoundInfoManip m_soundInfoManip = new SoundInfoManip();

        /// <summary>
        /// Reads the sounds from the intermediate XML of the presentation:
        /// &lt;Presentation&gt;&lt;Slide Index="s"&gt;&lt;Sound File="FILE" Loop="N" StopAfterSlides="M" ShapeID="ID"/&gt;...&lt;/Slide&gt;...&lt;/Presentation&gt;
        /// with one Slide element per slide, in slide order, and one Sound element per inserted
        /// sound. FILE is the sound's file name in the media folder, N the repeat count and M the
        /// slide count of stopAfterSlide, as in the published slide files. The shape id is not
        /// needed here.
        /// </summary>
        /// <param name="intermediateXmlPath">The intermediate XML file.</param>
        public void LoadAllSoundsInfoFromSlideIntermediateXML(string intermediateXmlPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(intermediateXmlPath);

            m_soundInfoManip = new SoundInfoManip();
            foreach (XmlElement sound in xmlDoc.SelectNodes("/Presentation/Slide/Sound"))
            {
                m_soundInfoManip.AddSoundInfo(int.Parse(((XmlElement)sound.ParentNode).GetAttribute("Index")),
                                              sound.GetAttribute("File"),
                                              int.Parse(sound.GetAttribute("Loop")),
                                              int.Parse(sound.GetAttribute("StopAfterSlides")));
            }
        }

        public int GetSoundsCount()
        {
            return m_soundInfoManip.GetSoundsCount();
        }

        public SoundInfo2007 GetSoundInfo(int soundIndex)
        {
            return ToSoundInfo2007(m_soundInfoManip.GetSoundInfo(soundIndex));
        }

        public int GetNumberOfSoundsInThisSlide(int slideIndex)
        {
            return m_soundInfoManip.GetNumberOfSoundsInThisSlide(slideIndex);
        }

        /// <summary>
        /// Gets the sound at the given position (1-based) among the sounds of a slide; the sound
        /// info is left as it is when there is no such sound.
        /// </summary>
        public void GetSoundInfoFromMainSequence(ref SoundInfo2007 soundInfo, int slideIndex, int soundIndex)
        {
            if (soundIndex >= 1 && soundIndex <= GetNumberOfSoundsInThisSlide(slideIndex))
            {
                SoundInfo found = new SoundInfo();
                m_soundInfoManip.GetSoundInfoFromMainSequence(ref found, slideIndex, soundIndex);
                soundInfo = ToSoundInfo2007(found);
            }
        }

        private static SoundInfo2007 ToSoundInfo2007(SoundInfo soundInfo)
        {
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();
            soundInfo2007.slideIndex = soundInfo.slideIndex;
            soundInfo2007.soundIndex = soundInfo.soundIndex;
            soundInfo2007.soundFilename = soundInfo.soundFilename;
            soundInfo2007.repeatCount = soundInfo.repeatCount;
            soundInfo2007.stopAfterSlide = soundInfo.stopAfterSlide;
            soundInfo2007.soundObjectNameForACScript = soundInfo.soundObjectNameForACScript;
            return soundInfo2007;
        }
    }
}
