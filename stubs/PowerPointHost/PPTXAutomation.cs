// Stands in for PowerPoint 2007 and its ATL automation server (ATL_PPTXAutomation.dll). Its
// objects serve the same presentations as the ATL_PPTAutomation stand-in; only what the SDK calls
// is here.
//
// Saved copy, written by SaveCopyAsPPTX: a zip package, as a .pptx is, holding
//   ppt/presentation.xml   the presentation file (format: PowerPointApplication.cs)
//   ppt/media/FILE         every picture (ImagePath), transition sound (SlideTransEffectSound),
//                          inserted sound (Sound File) and custom animation sound (PublishedCASound,
//                          PublishedMedia) it names, under its file name
// ATL_PPTAutomation's CreateIntermediateXMLForPPT2007 reads it.

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace ATL_PPTXAutomation
{
    public interface Common
    {
        void StartAutomation();
        void SaveCopyAsPPTX(string bstrFilePath_in);
    }

    public class CommonClass : ATL_PPTAutomation.AutomationObject, Common
    {
        internal const string Media = "//Slide/Shape/@ImagePath | //Slide/@SlideTransEffectSound | //Slide/Sound/@File | //Slide/Sequence/PublishedCASound | //Slide/Sequence/PublishedMedia";

        /// <summary>Saves a copy of the presentation as the package the header comment describes.</summary>
        public void SaveCopyAsPPTX(string bstrFilePath_in)
        {
            HashSet<string> saved = new HashSet<string>();
            using (ZipArchive package = new ZipArchive(File.Create(ATL_PPTAutomation.Presentation.Local(bstrFilePath_in)), ZipArchiveMode.Create))
            {
                using (Stream entry = package.CreateEntry("ppt/presentation.xml").Open())
                    Pres.Document.Save(entry);
                foreach (XmlNode file in Pres.Document.SelectNodes(Media))
                    if (file.InnerText != "" && saved.Add(MediaName(file.InnerText)))
                        package.CreateEntryFromFile(Pres.Resolve(file.InnerText), "ppt/media/" + MediaName(file.InnerText));
            }
        }

        /// <summary>The name of a file of the presentation in the package's media folder.</summary>
        internal static string MediaName(string file)
        {
            return Path.GetFileName(ATL_PPTAutomation.Presentation.Local(file));
        }
    }

    public interface SlideMgmt
    {
        void StartAutomation();
        short CurrentSlide { set; }
        int CustomLayoutIndex { get; }
    }

    public class SlideMgmtClass : ATL_PPTAutomation.SlideMgmtClass, SlideMgmt
    {
        public int CustomLayoutIndex => ATL_PPTAutomation.Presentation.Int(Slide, "CustomLayoutIndex", 1);
    }

    public class ShapeMgmtClass : ATL_PPTAutomation.ShapeMgmtClass
    {
        /// <summary>1 for WordArt (shape type 15, msoTextEffect), else 0.</summary>
        public int IsWordArt => ShapeType == "15" ? 1 : 0;
    }
}
