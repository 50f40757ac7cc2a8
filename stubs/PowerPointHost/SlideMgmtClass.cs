// Stands in for PowerPoint and its ATL automation server: the SlideMgmt object, which answers
// for the slide selected by CurrentSlide and saves it as an image.

using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ATL_PPTAutomation
{
    public class SlideMgmtClass : AutomationObject, ISlideMgmt1, SlideMgmt
    {
        int currentSlide = 1;

        internal XmlElement Slide
        {
            get { return Pres.Slide(currentSlide); }
        }

        public short CurrentSlide
        {
            set { currentSlide = value; }
        }

        public int TotalSlidesCount
        {
            get { return Pres.Slides.Count; }
        }

        public int TotalShapesCount
        {
            get { return Slide.SelectNodes("Shape").Count; }
        }

        public float SlideWidth
        {
            get { return Pres.SlideWidth; }
        }

        public float SlideHeight
        {
            get { return Pres.SlideHeight; }
        }

        public int IsHidden
        {
            get { return Presentation.Int(Slide, "IsHidden", 0); }
        }

        public string SlideTransitionName
        {
            get { return Presentation.Str(Slide, "SlideTransitionName", ""); }
        }

        public int SlideTransEffefctSpeed
        {
            get { return Presentation.Int(Slide, "SlideTransEffefctSpeed", 3); }
        }

        /// <summary>Seconds before the slide advances by itself; -1 when it waits for a click.</summary>
        public float AutomaticAdvanceTime
        {
            get { return Presentation.Num(Slide, "AutomaticAdvanceTime", -1); }
        }

        public string SlideNotes
        {
            get { return Presentation.Str(Slide, "SlideNotes", ""); }
        }

        /// <summary>The outline holds the placeholder texts, one paragraph a line.</summary>
        public string SlideOutlineText
        {
            get
            {
                StringBuilder outline = new StringBuilder();
                foreach (XmlElement paragraph in Slide.SelectNodes("Shape[@ShapeType='14']/Paragraph"))
                    outline.Append(paragraph.InnerText).Append("\r\n");
                return outline.ToString();
            }
        }

        public int BackgroundColor
        {
            get { return Presentation.Colour(Slide, "BackgroundColor", 0xFFFFFF); }
        }

        public int FollowMasterBackground
        {
            get { return Presentation.Int(Slide, "FollowMasterBackground", 0); }
        }

        public int OmitBgGraphicsFromMaster
        {
            get { return Presentation.Int(Slide, "OmitBgGraphicsFromMaster", 0); }
        }

        public int DesignIndex
        {
            get { return Presentation.Int(Slide, "DesignIndex", 1); }
        }

        public string DesignName
        {
            get { return Presentation.Str(Slide, "DesignName", "Default Design"); }
        }

        public string MasterName
        {
            get { return Presentation.Str(Slide, "MasterName", "Slide Master"); }
        }

        /// <summary>The file the SaveAs methods write.</summary>
        public string ImgFileNameWithPath { get; set; }

        /// <summary>The "_files" folder that the published-HTML members read.</summary>
        public string PublishedPresentationFolderPath { get; set; }

        /// <summary>Maps transition ids to names for the native server; names are stored ready here.</summary>
        public string SlideTransEffectNameFilePath { get; set; }

        /// <summary>
        /// The slide's transition sound in the published folder, or "" when it has none or the folder
        /// holds no published presentation (PowerPoint 2007 and later publish none).
        /// </summary>
        public string SlideTransEffectSoundNameFromPublishedHTML
        {
            get
            {
                if (!File.Exists(Presentation.Local(PublishedPresentationFolderPath + "\\filelist.xml")))
                    return "";
                Match sound = Regex.Match(PublishedSlideHTM(), "<transitionsound src=\"([^\"]*)\">");
                return sound.Success ? PublishedPresentationFolderPath + "\\" + sound.Groups[1].Value : "";
            }
        }

        /// <summary>The slide's file name, as filelist.xml in the published folder lists it.</summary>
        public string SlideNameFromPublishedXMLFile
        {
            get
            {
                string fileList = File.ReadAllText(Presentation.Local(PublishedPresentationFolderPath + "\\filelist.xml"));
                return Regex.Matches(fileList, "<o:File HRef=\"([^\"]*)\"/>")[currentSlide - 1].Groups[1].Value;
            }
        }

        /// <summary>The picture tags of the slide's published page, which place its shape images.</summary>
        public string ImageInfoXMLStringForRetrievingTheShapeCoOrdinates
        {
            get
            {
                StringBuilder tags = new StringBuilder();
                foreach (Match tag in Regex.Matches(PublishedSlideHTM(), "<v:shape .*?</v:shape>"))
                    tags.Append(tag.Value);
                return tags.ToString();
            }
        }

        /// <summary>The IDs of the slide's shapes, in order, separated by commas.</summary>
        public string ShapeIDsArray
        {
            get
            {
                StringBuilder ids = new StringBuilder();
                int index = 0;
                foreach (XmlElement shape in Slide.SelectNodes("Shape"))
                    ids.Append(index++ == 0 ? "" : ",").Append(ShapeMgmtClass.IdOf(shape));
                return ids.ToString();
            }
        }

        string PublishedSlideHTM()
        {
            return File.ReadAllText(Presentation.Local(PublishedPresentationFolderPath + "\\" + SlideNameFromPublishedXMLFile));
        }

        public void SaveAsJPG(int iWidth_in, int iHeight_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, true), ImgFileNameWithPath, ImageFormat.Jpeg, 90);
        }

        public void SaveAsEMFtoJPG(int iWidth_in, int iHeight_in, int iJpegQuality_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, true), ImgFileNameWithPath, ImageFormat.Jpeg, iJpegQuality_in);
        }

        public void SaveAsBMP(int iWidth_in, int iHeight_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, true), ImgFileNameWithPath, ImageFormat.Bmp, 0);
        }

        public void SaveAsPNG(int iWidth_in, int iHeight_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, true), ImgFileNameWithPath, ImageFormat.Png, 0);
        }

        public void SaveAsEMF(int iWidth_in, int iHeight_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, true), ImgFileNameWithPath, ImageFormat.Emf, 0);
        }

        public void SaveBackgroundToThePath(string newVal, int iHeight_in, int iWidth_in)
        {
            SaveImage(DrawSlide(Slide, iWidth_in, iHeight_in, false), newVal, ImageFormat.Jpeg, 90);
        }

        public void HideAllShapesOnTheCurrentSlide()
        {
            foreach (XmlElement shape in Slide.SelectNodes("Shape"))
                Pres.HiddenShapes.Add(shape);
        }

        /// <summary>Hides the shapes that an entrance effect of the slide brings in.</summary>
        public void HideAllShapesOnTheCurrentSlideHavingCAEntrance()
        {
            foreach (XmlElement shape in Slide.SelectNodes("Shape"))
                if (Slide.SelectSingleNode("Sequence[Shape='" + ShapeMgmtClass.IdOf(shape) + "' and EffectMainGroup='Entrance']") != null)
                    Pres.HiddenShapes.Add(shape);
        }

        public void ShowAllShapesOnTheCurrentSlide()
        {
            foreach (XmlElement shape in Slide.SelectNodes("Shape"))
                Pres.HiddenShapes.Remove(shape);
        }

        public void MakeAllShapeTextsToNull()
        {
            foreach (XmlNode paragraph in Slide.SelectNodes("Shape/Paragraph"))
                paragraph.ParentNode.RemoveChild(paragraph);
        }

        public void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles(string bstrSaveAs_in)
        {
            File.WriteAllText(Presentation.Local(bstrSaveAs_in), ImageInfoXMLStringForRetrievingTheShapeCoOrdinates);
        }

        public int get_SlideIndexFromSlideID(int lSlideID)
        {
            for (int index = 1; index <= TotalSlidesCount; index++)
                if (Presentation.Int(Pres.Slide(index), "SlideID", 255 + index) == lSlideID)
                    return index;
            return 0;
        }

        public string get_TagValue(string tagName)
        {
            XmlElement tag = (XmlElement)Slide.SelectSingleNode("Tag[@Name='" + tagName + "']");
            return tag == null ? "" : tag.GetAttribute("Value");
        }

        /// <summary>The slide's transition sound, a file name in the media folder of the intermediate XML's copy.</summary>
        public string get_SlideTransEffectSoundNameFromIntermediateXML(string bstrIntermediateXMLFilePath_in, string bstrSlideIndex)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Presentation.Local(bstrIntermediateXMLFilePath_in));
            return ((XmlElement)doc.SelectSingleNode("/Presentation/Slide[@Index='" + bstrSlideIndex + "']")).GetAttribute("TransitionSound");
        }
    }
}
