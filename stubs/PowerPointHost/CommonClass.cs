// Stands in for PowerPoint and its ATL automation server: the Common object, which works on a
// whole presentation (version, name, save, publish as web page, custom animation XML).
//
// Published format, written by PublishPresentationToThePath("<dir>\<name>.htm"):
//   <dir>\<name>.htm                 a page with one link per slide
//   <dir>\<name>_files\filelist.xml  <o:MainFile HRef="../<name>.htm"/> and one
//                                    <o:File HRef="slideNNNN.htm"/> per slide, in slide order
//   <dir>\<name>_files\slideNNNN.htm one per slide, hidden ones too (NNNN = slide number, 4 digits),
//                                    one tag a line inside <body>:
//       <v:shape id="ID"><v:imagedata src="FILE" o:title="TITLE"/></v:shape>   per picture shape
//       <transitionsound src="FILE">                                           the transition sound
//       <bgsound src="FILE" loop="N" stopafterslides="M" shapeid="ID">         per inserted sound
//   and every FILE named there (pictures, sounds, custom animation sounds and media) copied beside them.
//
// Intermediate XML of a PowerPoint 2007 copy, written by CreateIntermediateXMLForPPT2007 from the
// package ATL_PPTXAutomation's SaveCopyAsPPTX saved (<dir>\<name>.zip), which it unpacks into
// <dir>\<name>\ (so its media are in <dir>\<name>\ppt\media\); FILE is a file name there:
//   <Presentation>
//     <Slide Index="s" TransitionSound="FILE">       one per slide, in order; TransitionSound if it has one
//       <Picture ShapeID="ID" File="FILE"/>           per picture shape
//       <Sound File="FILE" Loop="N" StopAfterSlides="M" ShapeID="ID"/>   per inserted sound
//       <Sequence>...</Sequence>                      the main sequence, as in the presentation file,
//     </Slide>                                        its PublishedCASound and PublishedMedia as FILEs
//   </Presentation>

using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace ATL_PPTAutomation
{
    public class CommonClass : AutomationObject, ICommon1, Common
    {
        public int PowerPointVersionNumber
        {
            get { return Pres.Version; }
        }

        public string PresentationName
        {
            get { return Pres.Name; }
        }

        public string PresentationNameWithFullPath
        {
            get { return Pres.FullName; }
        }

        /// <summary>The published "_files" folder the custom animation sounds are read from.</summary>
        public string PublishedPath { get; set; }

        public void PublishPresentationToThePath(string newVal)
        {
            string page = Presentation.Local(newVal);
            string name = Path.GetFileNameWithoutExtension(page);
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(page)), name + "_files");
            Directory.CreateDirectory(folder);
            StringBuilder links = new StringBuilder(), files = new StringBuilder();
            int index = 0;
            foreach (XmlElement slide in Pres.Slides)
            {
                string slideFile = string.Format("slide{0:0000}.htm", ++index);
                links.AppendFormat("<a href=\"{0}_files/{1}\">Slide {2}</a><br>\r\n", name, slideFile, index);
                files.AppendFormat(" <o:File HRef=\"{0}\"/>\r\n", slideFile);
                StringBuilder body = new StringBuilder();
                foreach (XmlElement shape in slide.SelectNodes("Shape[@ImagePath]"))
                    body.AppendFormat("<v:shape id=\"{0}\"><v:imagedata src=\"{1}\" o:title=\"{2}\"/></v:shape>\r\n", ShapeMgmtClass.IdOf(shape),
                        CopyTo(folder, shape.GetAttribute("ImagePath")), Path.GetFileNameWithoutExtension(Presentation.Local(shape.GetAttribute("ImagePath"))));
                if (Presentation.Str(slide, "SlideTransEffectSound", "") != "")
                    body.AppendFormat("<transitionsound src=\"{0}\">\r\n", CopyTo(folder, slide.GetAttribute("SlideTransEffectSound")));
                foreach (XmlElement sound in slide.SelectNodes("Sound"))
                    body.AppendFormat("<bgsound src=\"{0}\" loop=\"{1}\" stopafterslides=\"{2}\" shapeid=\"{3}\">\r\n", CopyTo(folder, sound.GetAttribute("File")),
                        Presentation.Str(sound, "Loop", "1"), Presentation.Str(sound, "StopAfterSlides", "1"), Presentation.Str(sound, "ShapeID", "0"));
                foreach (XmlElement sound in slide.SelectNodes("Sequence/PublishedCASound[text()] | Sequence/PublishedMedia[text()]"))
                    CopyTo(folder, sound.InnerText);
                File.WriteAllText(Path.Combine(folder, slideFile), "<html>\r\n<body>\r\n" + body + "</body>\r\n</html>\r\n");
            }
            File.WriteAllText(page, "<html>\r\n<head><title>" + Pres.Name + "</title></head>\r\n<body>\r\n" + links + "</body>\r\n</html>\r\n");
            File.WriteAllText(Path.Combine(folder, "filelist.xml"), "<xml xmlns:o=\"urn:schemas-microsoft-com:office:office\">\r\n <o:MainFile HRef=\"../"
                + name + ".htm\"/>\r\n" + files + "</xml>\r\n");
            Pres.PublishedFilesFolder = folder;
        }

        /// <summary>Copies a file of the presentation into the folder and returns its name there.</summary>
        string CopyTo(string folder, string file)
        {
            string name = Path.GetFileName(Presentation.Local(file));
            File.Copy(Pres.Resolve(file), Path.Combine(folder, name), true);
            return name;
        }

        public void SaveAs(string sFullPath_in)
        {
            Pres.FullName = Path.GetFullPath(Presentation.Local(sFullPath_in));
            Save();
        }

        public void Save()
        {
            Pres.Document.Save(Pres.FullName);
        }

        public int get_SavePresentationAs(string bstrFullPath_in)
        {
            Pres.Document.Save(Presentation.Local(bstrFullPath_in));
            return 1;
        }

        public void DeleteTextsOfAllShapesInAllSlides()
        {
            foreach (XmlNode paragraph in Pres.Document.SelectNodes("/*/Slide/Shape/Paragraph"))
                paragraph.ParentNode.RemoveChild(paragraph);
        }

        /// <summary>
        /// PowerPoint gives every shape an animation here, so that publishing exports each one as
        /// an image of its own; the stand-in keeps shapes apart anyway and only deletes the texts.
        /// </summary>
        public void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides()
        {
            DeleteTextsOfAllShapesInAllSlides();
        }

        /// <summary>
        /// Writes the custom animation XML CustomAnimDocReader reads: a root with one Slide element
        /// per slide of the whole presentation, in order, holding that slide's Sequence elements, each
        /// with its Shape element moved first.
        /// The effect database (the .ini) is not needed: the steps are stored ready in the file.
        /// </summary>
        public void CreateMainSequenceInfoXMLFile(string bstrEffectInfoDatabaseFilePath_in, string bstrFilePath_in)
        {
            WriteMainSequences(Pres.Slides, bstrFilePath_in);
        }

        public void CreateMainSequenceInfoXMLFileForPowerPoint2007(string bstrEffectInfoDatabaseFilePath_in, string bstrFilePath_in)
        {
            CreateMainSequenceInfoXMLFile(bstrEffectInfoDatabaseFilePath_in, bstrFilePath_in);
        }

        /// <summary>The same custom animation XML, from the slides of an intermediate XML.</summary>
        public void CreateMainSequenceInfoXMLUsingIntermediateXML2007(string bstrEffectInfoDatabaseFilePath_in, string bstrFilePath_in, string bstrIntermediateXMLFilePath_in)
        {
            XmlDocument intermediate = new XmlDocument();
            intermediate.Load(Presentation.Local(bstrIntermediateXMLFilePath_in));
            WriteMainSequences(intermediate.DocumentElement.SelectNodes("Slide"), bstrFilePath_in);
        }

        static void WriteMainSequences(XmlNodeList slides, string bstrFilePath_in)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("CustomAnimations"));
            foreach (XmlElement slide in slides)
            {
                XmlElement node = (XmlElement)root.AppendChild(doc.CreateElement("Slide"));
                foreach (XmlNode sequence in slide.SelectNodes("Sequence"))
                {
                    // The reader reads a step's group and target from after its Shape element.
                    XmlNode step = node.AppendChild(doc.ImportNode(sequence, true));
                    if (step.SelectSingleNode("Shape") != null)
                        step.PrependChild(step.SelectSingleNode("Shape"));
                }
            }
            doc.Save(Presentation.Local(bstrFilePath_in));
        }

        /// <summary>
        /// Unpacks a saved PowerPoint 2007 copy beside itself and writes its intermediate XML, as
        /// the header comment describes. It reads the package only, not the open presentation.
        /// </summary>
        public void CreateIntermediateXMLForPPT2007(string bstrPPTXZipFilePath, string bstrInterMediateXmlFilePath)
        {
            string zip = Presentation.Local(bstrPPTXZipFilePath);
            string folder = Path.Combine(Path.GetDirectoryName(zip), Path.GetFileNameWithoutExtension(zip));
            XmlDocument pres = new XmlDocument(), doc = new XmlDocument();
            using (ZipArchive package = ZipFile.OpenRead(zip))
                foreach (ZipArchiveEntry entry in package.Entries)
                {
                    string file = Path.Combine(folder, Presentation.Local(entry.FullName));
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    entry.ExtractToFile(file, true);
                }
            pres.Load(Path.Combine(folder, "ppt", "presentation.xml"));
            foreach (XmlNode file in pres.SelectNodes(ATL_PPTXAutomation.CommonClass.Media))
                file.InnerText = ATL_PPTXAutomation.CommonClass.MediaName(file.InnerText);
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Presentation"));
            int index = 0;
            foreach (XmlElement slide in pres.DocumentElement.SelectNodes("Slide"))
            {
                XmlElement node = (XmlElement)root.AppendChild(doc.CreateElement("Slide"));
                node.SetAttribute("Index", (++index).ToString());
                if (Presentation.Str(slide, "SlideTransEffectSound", "") != "")
                    node.SetAttribute("TransitionSound", slide.GetAttribute("SlideTransEffectSound"));
                foreach (XmlElement shape in slide.SelectNodes("Shape[@ImagePath]"))
                    Add(node, "Picture", "ShapeID", ShapeMgmtClass.IdOf(shape).ToString(), "File", shape.GetAttribute("ImagePath"));
                foreach (XmlElement sound in slide.SelectNodes("Sound"))
                    Add(node, "Sound", "File", sound.GetAttribute("File"), "Loop", Presentation.Str(sound, "Loop", "1"),
                        "StopAfterSlides", Presentation.Str(sound, "StopAfterSlides", "1"), "ShapeID", Presentation.Str(sound, "ShapeID", "0"));
                foreach (XmlNode sequence in slide.SelectNodes("Sequence"))
                    node.AppendChild(doc.ImportNode(sequence, true));
            }
            doc.Save(Presentation.Local(bstrInterMediateXmlFilePath));
        }

        /// <summary>Adds an element with the attributes given as name, value pairs.</summary>
        static void Add(XmlElement parent, string name, params string[] attributes)
        {
            XmlElement element = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            for (int i = 0; i < attributes.Length; i += 2)
                element.SetAttribute(attributes[i], attributes[i + 1]);
        }

        /// <summary>Published slides hold no gfxdata here, so there is nothing to remove.</summary>
        public void Remove_gfxdata_FromAllPublishedHTMSlides(string bstrPublishedPath_in)
        {
        }

        public void CreatePresentationInfoXMLfile(string bstrXMLFilePath_in)
        {
            Pres.Document.Save(Presentation.Local(bstrXMLFilePath_in));
        }

        // This host has no command bars, no VBA and no saved flag: these have nothing to change.
        public void CreateToolBar(string bstrToolBarCaption_in) { }
        public void InsertButtonToTheToolbar(string bstrToolBarCaption_in, string bstrButtonCaption_in, string bstrButtonOnAction_in, int iButtonID_in) { }
        public void InsertIconButtonToTheToolbar(string bstrToolBarCaption_in, string bstrBmpFilePath_in, string bstrButtonCaption_in, string bstrButtonOnAction_in, int iButtonID_in) { }
        public void AddVBAaddin(string bstrVBAAddinFilePath_in) { }
        public void RemoveVBAAddin(string bstrVBAAddinFileName_in) { }
        public void RemoveToolBar(string bstrToolBarCaption_in) { }
        public void UnloadVBAAddin(string bstrVABAddinName_in) { }
        public void SetSavedOn() { }
        public void SetSavedOff() { }
    }
}
