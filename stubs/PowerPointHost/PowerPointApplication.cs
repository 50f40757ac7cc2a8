// Stands in for PowerPoint and its ATL automation server (ATL_PPTAutomation.dll): there is no
// PowerPoint here, so this host keeps the open presentations and loads them from plain XML files.
//
// Presentation file format (one XML file per presentation; attributes are named after the
// automation members that answer them; every attribute is optional, defaults in brackets):
//
// <Presentation PowerPointVersionNumber[11] SlideWidth[720] SlideHeight[540]
//               FontName[Arial] FontSize[18] FontColor[0] ...>   font attributes are inherited, see Run
//   <Slide SlideID[255+n] IsHidden[0] SlideTransitionName[""] SlideTransEffefctSpeed[3]
//          SlideTransEffectSound[""] AutomaticAdvanceTime[-1] SlideNotes[""]
//          BackgroundColor[#FFFFFF] BackgroundPicture[""] FollowMasterBackground[0] DesignIndex[1]
//          DesignName[Default Design] MasterName[Slide Master] OmitBgGraphicsFromMaster[0]
//          CustomLayoutIndex[1]>
//     <Shape ID[position] ShapeType[1] PlaceHolderType[0] Left Top Width Height[0]
//            FillVisible[0] LineVisible[0] ForeColor[#FFFFFF] FillType[1] IsAutoShape[1 if type 1]
//            AutoShapeType[1] GroupedItems[0] TransparencyPercentage[0] RotationAngle[0]
//            TextFrameOrientation[1] IsWordWrapText[-1] ImagePath[""] alternativeText[""]
//            ShapeHyperLink[""] ShapeHyperLinkSubAddress[""] VideoFilePath[""]
//            filePath_linkedMedia[""] ProgID[""] FlashMoviePath[""] EmbeddedFlashMovie[0]>
//       <Paragraph Bullet[""] ...>text and <Run ...>text</Run> children</Paragraph>
//     </Shape>
//     <Sound File Loop[1] StopAfterSlides[1] ShapeID[0]/>   an inserted sound, published as bgsound
//     <Tag Name Value/>                                      answers get_TagValue
//     <Sequence>...</Sequence>   one step of the slide's custom animation, see below
//   </Slide>
// </Presentation>
//
// A Sequence is already in the format CustomAnimDocReader reads, and CreateMainSequenceInfoXMLFile
// copies the slide's Sequence elements as they are, in order (the main sequence). Its child
// elements, each optional: Shape (the shape ID), EffectName (e.g. Fly; names the template
// Templates\Shape\<EffectMainGroup>\<EffectName>[<Direction>].swf of the install folder),
// EffectMainGroup (Entrance, Emphasis, Exit or MotionPath), Effect (PowerPoint's effect id, 0 with a
// MotionPathData), Direction (>0 is added to the template name), TriggerType (1 on click, 2 with
// previous, 3 after previous), Speed and Delay (seconds), Repeat, AfterAnimation, EffectAppliedTo
// (Shape or Text), ParagraphIndex (the animated paragraph of a Text step), AnimateText (0 all at
// once, 1 by letter, 2 by word), DelayBetLetters, PublishedCASound (the step's sound), PublishedMedia
// (the sound a media shape plays), MotionPathData (PowerPoint's path, e.g. "M 0 0 L 0.25 0.1 E", in
// fractions of the slide size). Sound and media files are plain names of files beside the
// presentation; publishing copies them into the "_files" folder. <Shape> and <Sequence> take no
// attributes: the reader finds a shape's steps by the text "<Shape>ID</Shape>" and reads what
// follows it, so the copy puts Shape first.
//
// ShapeType codes are Office's MsoShapeType: 1 autoshape, 6 group, 7 OLE object, 11 linked
// picture, 12 OLE control, 13 picture, 14 placeholder, 15 WordArt, 16 media, 17 text box.
// PlaceHolderType is PpPlaceholderType (1 title, 2 body, 3 centre title). IsHidden is 1 for a
// hidden slide. A picture needs FillVisible or LineVisible 1: with neither, the converter places a
// transparent rectangle instead of its image. An animated GIF is a picture whose ImagePath is a .gif;
// a video is a media shape with a VideoFilePath (.avi, .mpg, .wmv); a Flash movie is an OLE object
// with ProgID ShockwaveFlash.ShockwaveFlash.10 and a FlashMoviePath (a .swf file, or a YouTube URL),
// and EmbeddedFlashMovie 1 when the movie is embedded (CopyShape then serves it). Run and Paragraph take
// FontName, FontSize, FontBold, FontItalic, FontUnderline (1 = on), FontColor and HyperLink; font
// and colour attributes not given are taken from the Paragraph, Shape, Slide and Presentation
// around them. Colours are "#RRGGBB" or Office's integer 0x00BBGGRR, answered as the integer. A
// ShapeHyperLinkSubAddress to a slide is PowerPoint's "SlideID,SlideIndex,Title", e.g.
// "256,1,Slide 1". Relative file names are looked up beside the presentation file, then beside
// the other open presentations (the converter works on a copy in the temp folder).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// The host program's side of PowerPoint: it opens presentation files, which the automation
    /// classes then serve.
    /// </summary>
    public static class PowerPointApplication
    {
        static readonly List<Presentation> presentations = new List<Presentation>();

        /// <summary>The open presentations; the SDK's presIndex is a 1-based index into this list.</summary>
        public static IList<Presentation> Presentations
        {
            get { return presentations.AsReadOnly(); }
        }

        /// <summary>The presentation opened last, until it is closed.</summary>
        public static Presentation ActivePresentation { get; private set; }

        /// <summary>Opens a presentation file and makes it the active one; returns its 1-based index.</summary>
        public static int Open(string path)
        {
            ActivePresentation = new Presentation(path);
            presentations.Add(ActivePresentation);
            return presentations.Count;
        }

        /// <summary>Closes the presentation at the 1-based index; the last one left becomes active.</summary>
        public static void Close(int index)
        {
            Presentation closed = presentations[index - 1];
            presentations.RemoveAt(index - 1);
            if (closed == ActivePresentation)
                ActivePresentation = presentations.Count > 0 ? presentations[presentations.Count - 1] : null;
        }

        /// <summary>
        /// The presentation StartAutomation attaches to: the one at the index the SDK stored in
        /// HKLM\SOFTWARE\ZendaVik\presIndex, or the active one when that is 0 or missing.
        /// </summary>
        internal static Presentation Selected()
        {
            object value = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ZendaVik", "presIndex", 0);
            int index = value is int ? (int)value : 0;
            if (index > 0 && index <= presentations.Count)
                return presentations[index - 1];
            if (ActivePresentation == null)
                throw new InvalidOperationException("PowerPoint has no open presentation.");
            return ActivePresentation;
        }

        /// <summary>
        /// Opens a file for one automation object without a window: it is not added to the open
        /// presentations, unless it is one of them already.
        /// </summary>
        internal static Presentation Attach(string path)
        {
            string fullName = Path.GetFullPath(Presentation.Local(path));
            foreach (Presentation open in presentations)
                if (string.Equals(open.FullName, fullName, StringComparison.OrdinalIgnoreCase))
                    return open;
            return new Presentation(fullName);
        }
    }

    /// <summary>
    /// One presentation: its XML document, and the state PowerPoint keeps beside it.
    /// </summary>
    public class Presentation
    {
        internal readonly HashSet<XmlElement> HiddenShapes = new HashSet<XmlElement>();
        /// <summary>The "_files" folder of the last PublishPresentationToThePath, null before.</summary>
        internal string PublishedFilesFolder;

        internal Presentation(string path)
        {
            FullName = Path.GetFullPath(Local(path));
            Document = new XmlDocument();
            Document.Load(FullName);
        }

        public string FullName { get; internal set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        public XmlDocument Document { get; private set; }

        internal int Version { get { return Int(Document.DocumentElement, "PowerPointVersionNumber", 11); } }
        internal float SlideWidth { get { return Num(Document.DocumentElement, "SlideWidth", 720); } }
        internal float SlideHeight { get { return Num(Document.DocumentElement, "SlideHeight", 540); } }
        internal XmlNodeList Slides { get { return Document.DocumentElement.SelectNodes("Slide"); } }
        internal XmlElement Slide(int index) { return (XmlElement)Slides[index - 1]; }

        /// <summary>A file named in the presentation, found as the header comment says.</summary>
        internal string Resolve(string file)
        {
            file = Local(file);
            string found = Path.Combine(Path.GetDirectoryName(FullName), file);
            foreach (Presentation open in PowerPointApplication.Presentations)
                if (!File.Exists(found))
                    found = Path.Combine(Path.GetDirectoryName(open.FullName), file);
            return found;
        }

        /// <summary>The code builds Windows paths; on this host backslashes become slashes.</summary>
        internal static string Local(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', '/');
        }

        internal static string Str(XmlElement e, string name, string def)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : def;
        }

        internal static int Int(XmlElement e, string name, int def)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }

        internal static float Num(XmlElement e, string name, float def)
        {
            return e.HasAttribute(name) ? float.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }

        /// <summary>A colour as Office's 0x00BBGGRR integer; "#RRGGBB" is turned round.</summary>
        internal static int Colour(XmlElement e, string name, int def)
        {
            string value = Inherited(e, name, null);
            if (value == null)
                return def;
            if (!value.StartsWith("#"))
                return int.Parse(value, CultureInfo.InvariantCulture);
            int rgb = int.Parse(value.Substring(1), NumberStyles.HexNumber);
            return ((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF);
        }

        /// <summary>The attribute of the element or of the nearest element around it that has it.</summary>
        internal static string Inherited(XmlElement e, string name, string def)
        {
            for (XmlElement at = e; at != null; at = at.ParentNode as XmlElement)
                if (at.HasAttribute(name))
                    return at.GetAttribute(name);
            return def;
        }
    }
}
