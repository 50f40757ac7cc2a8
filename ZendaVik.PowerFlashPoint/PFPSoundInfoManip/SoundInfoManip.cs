using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ZendaVik.PowerFlashPoint.PFPSoundInfoManip
{
    /// <summary>
    /// One sound inserted on a slide.
    /// </summary>
    public struct SoundInfo
    {
        /// <summary>Number of the slide that holds the sound (1-based).</summary>
        public int slideIndex;
        /// <summary>Position of the sound among all sounds of the presentation (1-based).</summary>
        public int soundIndex;
        /// <summary>File name of the sound in the folder it was read from.</summary>
        public string soundFilename;
        /// <summary>How many times the sound is played.</summary>
        public int repeatCount;
        /// <summary>
        /// Number of slides the sound plays across, counted from its own slide; 0 or -1 means no
        /// count was given and the sound stops with its slide.
        /// </summary>
        public int stopAfterSlide;
        /// <summary>
        /// Name of the Sound object the presentation movie creates for this sound, e.g.
        /// "slide3_sound1" for the first sound of slide 3. Its linkage name is "export_" + this
        /// name, as the slide movies expect.
        /// </summary>
        public string soundObjectNameForACScript;
    }

    /// <summary>
    /// Holds the inserted sounds of the presentation, in slide order.
    /// </summary>
    public class SoundInfoManip
    {
        private List<SoundInfo> m_soundInfoList = new List<SoundInfo>();

        /// <summary>
        /// Reads the sounds from the slide files of a published presentation. Each slide file is
        /// named slideNNNN.htm (NNNN = slide number, 4 digits) and holds one line per inserted
        /// sound: &lt;bgsound src="FILE" loop="N" stopafterslides="M" shapeid="ID"&gt;, where FILE
        /// is the sound file in the same folder, N the repeat count and M the slide count of
        /// stopAfterSlide. The shape id is not needed here.
        /// </summary>
        /// <param name="publishedFolder">The folder of the published slide files.</param>
        public void LoadAllSoundsInfoFromSlideHTMLS(string publishedFolder)
        {
            Regex slideFileRegex = new Regex(@"slide(\d{4})\.htm$", RegexOptions.IgnoreCase);
            Regex soundRegex = new Regex("<bgsound src=\"([^\"]*)\" loop=\"(-?\\d+)\" stopafterslides=\"(-?\\d+)\"", RegexOptions.IgnoreCase);

            m_soundInfoList.Clear();
            string[] files = Directory.GetFiles(publishedFolder);
            // The 4-digit numbers make name order the slide order.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                Match slideMatch = slideFileRegex.Match(file);
                if (!slideMatch.Success)
                    continue;
                foreach (Match sound in soundRegex.Matches(File.ReadAllText(file)))
                {
                    AddSoundInfo(int.Parse(slideMatch.Groups[1].Value), sound.Groups[1].Value,
                                 int.Parse(sound.Groups[2].Value), int.Parse(sound.Groups[3].Value));
                }
            }
        }

        /// <summary>
        /// Adds a sound after the ones already held. Sounds must be added in slide order.
        /// </summary>
        internal void AddSoundInfo(int slideIndex, string soundFilename, int repeatCount, int stopAfterSlide)
        {
            SoundInfo soundInfo = new SoundInfo();
            soundInfo.slideIndex = slideIndex;
            soundInfo.soundIndex = m_soundInfoList.Count + 1;
            soundInfo.soundFilename = soundFilename;
            soundInfo.repeatCount = repeatCount;
            soundInfo.stopAfterSlide = stopAfterSlide;
            soundInfo.soundObjectNameForACScript = "slide" + slideIndex + "_sound" + (GetNumberOfSoundsInThisSlide(slideIndex) + 1);
            m_soundInfoList.Add(soundInfo);
        }

        /// <summary>
        /// Gets the number of sounds in the presentation.
        /// </summary>
        public int GetSoundsCount()
        {
            return m_soundInfoList.Count;
        }

        /// <summary>
        /// Gets a sound by its position in the presentation, from 1 to GetSoundsCount().
        /// </summary>
        public SoundInfo GetSoundInfo(int soundIndex)
        {
            return m_soundInfoList[soundIndex - 1];
        }

        /// <summary>
        /// Gets the number of sounds on the given slide.
        /// </summary>
        public int GetNumberOfSoundsInThisSlide(int slideIndex)
        {
            return m_soundInfoList.FindAll(s => s.slideIndex == slideIndex).Count;
        }

        /// <summary>
        /// Gets the sound at the given position (1-based) among the sounds of a slide, in the
        /// order the slide plays them. The sound info is left as it is when there is no such
        /// sound.
        /// </summary>
        public void GetSoundInfoFromMainSequence(ref SoundInfo soundInfo, int slideIndex, int soundIndex)
        {
            List<SoundInfo> slideSounds = m_soundInfoList.FindAll(s => s.slideIndex == slideIndex);
            if (soundIndex >= 1 && soundIndex <= slideSounds.Count)
                soundInfo = slideSounds[soundIndex - 1];
        }
    }
}
