// Stands in for PowerPoint and its ATL automation server: the ShapeMgmt object, which answers
// for the shape selected by CurrentSlide and CurrentShape, its text and its images.
//
// Text is laid out simply: each paragraph is one line, below the one before it, starting at the
// shape's left and top. Each Run, and each piece of text between Runs, is one group of the same
// format; a paragraph with a Bullet gets the bullet as its first group (IsTheGroupString...Bulleted
// = 1) and its text starts one font size further right. A character is half its font size wide,
// a line 1.2 font sizes high. Words are runs of non-blanks with the blanks around them. Font
// statuses are -1 (on) or 0 (off).

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// Answers shape and text queries from attributes of the presentation's XML, for the shape
    /// picked by the 1-based indexes set through CurrentSlide and CurrentShape. Lines lays out the
    /// current shape's paragraphs again on every read, and the text members index into that layout
    /// by paragraph, word, group and character. Several answers depend on the call made before
    /// them: character font properties on the last RetrieveFontInfo call, group members on the last
    /// get_CountOfGroupsHavingSameFormatsInTheLine, BulletType on the last bullet call, and the
    /// OnParaLineWord members on the current paragraph and word. The image methods save a picture
    /// of the shape whose size is its width and height times the requested image width over the
    /// slide width.
    /// </summary>
    public class ShapeMgmtClass : AutomationObject, IShapeMgmt2, ShapeMgmt, ShapeMgmt2
    {
        int slide = 1, shape = 1, paragraph = 1, word = 1;
        int groupParagraph = 1, fontParagraph = 1, fontCharacter, bulletParagraph = 1;

        internal XmlElement Shape
        {
            get { return (XmlElement)Pres.Slide(slide).SelectNodes("Shape")[shape - 1]; }
        }

        internal static int IdOf(XmlElement shape)
        {
            return Presentation.Int(shape, "ID", shape.SelectNodes("preceding-sibling::Shape").Count + 1);
        }

        #region Selection and settings
        public short CurrentSlide { set { slide = value; } }
        public short CurrentShape { set { shape = value; } }
        public short CurrentParagraph { set { paragraph = value; } }
        // Each paragraph is a single line, and characters are always given by index in the calls.
        public short CurrentLine { set { } }
        public short CurrentWord { set { word = value; } }
        public short CurrentCharacter { set { } }
        public string PublishPath { get; set; }
        public string CustomAnimationEffectsDatabasePath { get; set; }
        public string ImgTagStrings { get; set; }
        public string ShapeIDsArray { get; set; }
        public string PathWithNameWhereTheShapeImageIsToBeSaved { get; set; }
        #endregion

        #region Shape
        public int ID => IdOf(Shape);
        public string ShapeType => Presentation.Str(Shape, "ShapeType", "1");
        public string PlaceHolderType => Presentation.Str(Shape, "PlaceHolderType", "0");
        public int IsAutoShape => Presentation.Int(Shape, "IsAutoShape", ShapeType == "1" ? 1 : 0);
        public int AutoShapeType => Presentation.Int(Shape, "AutoShapeType", 1);
        public float TransparencyPercentage => Presentation.Num(Shape, "TransparencyPercentage", 0);
        public float RotationAngle => Presentation.Num(Shape, "RotationAngle", 0);
        public short TextFrameOrientation => (short)Presentation.Int(Shape, "TextFrameOrientation", 1);
        public int IsWordWrapText => Presentation.Int(Shape, "IsWordWrapText", -1);
        public int FillVisible => Presentation.Int(Shape, "FillVisible", 0);
        public int LineVisible => Presentation.Int(Shape, "LineVisible", 0);
        public int ForeColor => Presentation.Colour(Shape, "ForeColor", 0xFFFFFF);
        public int FillType => Presentation.Int(Shape, "FillType", 1);
        public int GroupedItems => Presentation.Int(Shape, "GroupedItems", 0);
        public float Left => Presentation.Num(Shape, "Left", 0);
        public float Top => Presentation.Num(Shape, "Top", 0);
        public float Width => Presentation.Num(Shape, "Width", 0);
        public float Height => Presentation.Num(Shape, "Height", 0);
        public string ShapeCoOrdinates => Left + " " + Top + " " + Width + " " + Height + " ";
        public string ShapeHyperLink => Presentation.Str(Shape, "ShapeHyperLink", "");
        public string ShapeHyperLinkSubAddress => Presentation.Str(Shape, "ShapeHyperLinkSubAddress", "");
        public string alternativeText => Presentation.Str(Shape, "alternativeText", "");
        public string ProgID => Presentation.Str(Shape, "ProgID", "");
        public int EmbeddedFlashMovie => Presentation.Int(Shape, "EmbeddedFlashMovie", 0);
        public string VideoFilePath => FileOf("VideoFilePath");
        public string filePath_linkedMedia => FileOf("filePath_linkedMedia");
        public string FlashMoviePath => FileOf("FlashMoviePath");
        public int IsCustomAnimationApplied => Shape.ParentNode.SelectSingleNode("Sequence[Shape='" + ID + "']") != null ? 1 : 0;

        string FileOf(string name)
        {
            string file = Presentation.Str(Shape, name, "");
            return file == "" || file.Contains("://") ? file : Pres.Resolve(file);
        }

        /// <summary>The slide's page in the folder the SDK's presentation was last published to.</summary>
        public string PublishedSlideHTMContentsOfOriginalPresentation
        {
            get
            {
                string folder = PowerPointApplication.Selected().PublishedFilesFolder;
                return folder == null ? "" : File.ReadAllText(Path.Combine(folder, string.Format("slide{0:0000}.htm", slide)));
            }
        }
        #endregion

        #region Images
        public double LeftAsIMG { get; private set; }
        public double TopAsIMG { get; private set; }
        public double WidthAsIMG { get; private set; }
        public double HeightAsIMG { get; private set; }

        /// <summary>Saves the shape at the scale of a slide image iWidth_in wide, beside PathWithName....</summary>
        void SaveShape(int iWidth_in, ImageFormat format, string extension)
        {
            float scale = iWidth_in / Pres.SlideWidth;
            Bitmap image = new Bitmap(Math.Max(1, (int)Math.Round(Width * scale)), Math.Max(1, (int)Math.Round(Height * scale)));
            using (Graphics g = Graphics.FromImage(image))
                DrawShape(g, Shape, 0, 0, image.Width, image.Height);
            SaveImage(image, PathWithNameWhereTheShapeImageIsToBeSaved + extension, format, 90);
        }

        public void SaveShapeAsPNG(int iWidth_in, int iHeight_in) { SaveShape(iWidth_in, ImageFormat.Png, ".png"); }
        public void SaveShapeAsJPG(int iWidth_in, int iHeight_in) { SaveShape(iWidth_in, ImageFormat.Jpeg, ".jpg"); }
        public void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in) { SaveShape(iWidth_in, ImageFormat.Bmp, ".bmp"); }
        public void SaveShapeAsEMF(int iWidth_in, int iHeight_in) { SaveShape(iWidth_in, ImageFormat.Emf, ".EMF"); }

        /// <summary>Nothing is drawn outside the shape, so its image covers just its own rectangle.</summary>
        public void CalculateRectOnSlideForShapeIMG(int bWithoutText)
        {
            LeftAsIMG = Left;
            TopAsIMG = Top;
            WidthAsIMG = Width;
            HeightAsIMG = Height;
        }

        public void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText)
        {
            SaveShapeAsPNG(iWidth, iHeight);
            CalculateRectOnSlideForShapeIMG(bWithoutText);
        }

        /// <summary>
        /// The picture of a shape, a file name in the media folder of the intermediate XML's copy, or
        /// "". PowerPoint 2007 (version 12) has no Shapes.FindById: there only a shape whose ID is in
        /// the ShapeIDsArray handed over is found.
        /// </summary>
        public string get_ImagePathNameFromInterMediateXML(string bstrInterMediateXmlFilePath, string bstrSlideIndex, string bstrShapeID)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Presentation.Local(bstrInterMediateXmlFilePath));
            XmlElement picture = (XmlElement)doc.SelectSingleNode("/Presentation/Slide[@Index='" + bstrSlideIndex + "']/Picture[@ShapeID='" + bstrShapeID + "']");
            if (picture == null || Pres.Version == 12 && Array.IndexOf((ShapeIDsArray ?? "").Split(','), bstrShapeID) < 0)
                return "";
            return picture.GetAttribute("File");
        }

        public string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in)
        {
            return IdOf((XmlElement)Pres.Slide(slide).SelectNodes("Shape")[iShapeIndex_in - 1]).ToString();
        }

        /// <summary>
        /// Puts an embedded Flash movie on the clipboard as PowerPoint puts an OLE object there:
        /// its "Native" data, the object's stream, which for a Flash movie is a header (the magic
        /// 0x55665566 and the movie's length) and then the movie, here the FlashMoviePath file.
        /// </summary>
        public void CopyShape()
        {
            if (EmbeddedFlashMovie == 1 && File.Exists(FlashMoviePath))
            {
                byte[] movie = File.ReadAllBytes(FlashMoviePath);
                MemoryStream native = new MemoryStream();
                native.Write(BitConverter.GetBytes(0x55665566), 0, 4);
                native.Write(BitConverter.GetBytes(movie.Length), 0, 4);
                native.Write(movie, 0, movie.Length);
                System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject("Native", native), false);
            }
        }
        #endregion

        #region Text layout
        internal class TextGroup
        {
            internal XmlElement Format;
            internal string Text;
            internal float Left, Width;
            internal int Bulleted;
            internal float Size => SizeOf(Format);
        }

        internal class TextLine
        {
            internal string Text = "", Bullet;
            internal float Left, Top, Width, Height, TextLeft;
            internal readonly List<TextGroup> Groups = new List<TextGroup>();
            internal readonly List<TextGroup> CharGroup = new List<TextGroup>();
            internal readonly List<float> CharLeft = new List<float>();
            internal MatchCollection Words;
        }

        /// <summary>Lays out the paragraphs of the current shape as the header comment says.</summary>
        internal List<TextLine> Lines
        {
            get
            {
                List<TextLine> lines = new List<TextLine>();
                float top = Top;
                foreach (XmlElement element in Shape.SelectNodes("Paragraph"))
                {
                    List<XmlNode> runs = new List<XmlNode>();
                    foreach (XmlNode run in element.ChildNodes)
                        runs.Add(run);
                    if (runs.Count == 0)
                        runs.Add(element);
                    XmlElement first = runs[0] as XmlElement ?? element;
                    TextLine line = new TextLine { Left = Left, Top = top, Bullet = Presentation.Str(element, "Bullet", "") };
                    line.TextLeft = Left + (line.Bullet != "" ? SizeOf(first) : 0);
                    if (line.Bullet != "")
                        line.Groups.Add(new TextGroup { Format = first, Text = line.Bullet, Left = Left, Width = SizeOf(first), Bulleted = 1 });
                    float x = line.TextLeft;
                    foreach (XmlNode run in runs)
                    {
                        TextGroup group = new TextGroup { Format = run as XmlElement ?? element, Text = run.InnerText, Left = x };
                        foreach (char c in group.Text)
                        {
                            line.CharGroup.Add(group);
                            line.CharLeft.Add(x);
                            x += group.Size * 0.5f;
                        }
                        group.Width = x - group.Left;
                        line.Groups.Add(group);
                        line.Text += group.Text;
                        line.Height = Math.Max(line.Height, group.Size * 1.2f);
                    }
                    line.Width = x - Left;
                    line.Words = Regex.Matches(line.Text, @"\s*\S+\s*");
                    top += line.Height;
                    lines.Add(line);
                }
                return lines;
            }
        }

        TextLine Para(int index) => Lines[index - 1];
        TextGroup Group(int index) => Para(groupParagraph).Groups[index - 1];
        TextGroup FontGroup => Para(fontParagraph).CharGroup[fontCharacter];
        /// <summary>Index in its line of character iChar of the current word.</summary>
        int InWord(int iChar) => Para(paragraph).Words[word - 1].Index + iChar - 1;
        static float SizeOf(XmlElement format) => float.Parse(Presentation.Inherited(format, "FontSize", "18"), CultureInfo.InvariantCulture);
        static int Status(XmlElement format, string name) => Array.IndexOf(new[] { "1", "-1", "true" }, Presentation.Inherited(format, name, "0")) >= 0 ? -1 : 0;
        static string FontName(XmlElement format) => Presentation.Inherited(format, "FontName", "Arial");
        static int FontColor(XmlElement format) => Presentation.Colour(format, "FontColor", 0);
        static string HyperLink(TextGroup group) => group.Bulleted == 1 ? "" : Presentation.Str(group.Format, "HyperLink", "");
        #endregion

        #region Text
        public int ParagraphsCount => Shape.SelectNodes("Paragraph").Count;
        public string TextAssociatedWithShape => string.Join("\r", Lines.ConvertAll(line => line.Text).ToArray());
        public int CharactersCount => TextAssociatedWithShape.Length;
        public int WordsCount => Regex.Matches(TextAssociatedWithShape, @"\s*\S+\s*").Count;
        public int HasText => CharactersCount > 0 ? -1 : 0;

        public short get_LinesCountInTheParagraph(int iParagraphIndex_in) => 1;
        public short get_WordsCountInTheLine(int iLineIndex_in) => (short)Para(paragraph).Words.Count;
        public short get_WordsCountInTheParagraph(int iParagraphIndex_in) => (short)Para(iParagraphIndex_in).Words.Count;
        public short get_CharactersCountInTheParagraph(int iParagraphIndex_in) => (short)Para(iParagraphIndex_in).Text.Length;
        public short get_CharactersCountInTheLine(int iLineIndex_in) => (short)Para(paragraph).Text.Length;
        public short get_CharactersCountInTheWord(int iWordIndex_in) => (short)Para(paragraph).Words[iWordIndex_in - 1].Length;
        public string get_LineText(int iLineIndex_in) => Para(paragraph).Text;
        public string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in) => Para(iParagraph_in).Text;
        public string get_WordText(int iWordIndex_in) => Para(paragraph).Words[iWordIndex_in - 1].Value;

        public float get_LeftParagraphCoOrdinate(int iParagraphIndex_in) => Para(iParagraphIndex_in).Left;
        public float get_TopParagraphCoOrdinates(int iParagraphIndex) => Para(iParagraphIndex).Top;
        public float get_ParagraphHeight(int iParagraphIndex_in) => Para(iParagraphIndex_in).Height;
        public float get_ParagraphWidth(int iParagraphIndex_in) => Para(iParagraphIndex_in).Width;
        public float get_ParagraphRotatedLeft(int iParaIndex) => Para(iParaIndex).Left;
        public float get_ParagraphRotatedTop(int iParaIndex) => Para(iParaIndex).Top;

        /// <summary>Corners clockwise from the top left; nothing is rotated here.</summary>
        public void GetParagraphRotatedBounds(int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4)
        {
            TextLine line = Para(iParaIndex);
            fX1 = fX4 = line.Left;
            fY1 = fY2 = line.Top;
            fX2 = fX3 = line.Left + line.Width;
            fY3 = fY4 = line.Top + line.Height;
        }

        // Characters of the current line (paragraph), by 1-based index.
        public string get_CharacterText(int iIndex_in) => Para(paragraph).Text.Substring(iIndex_in - 1, 1);
        public float get_CoordinateCharacterLeft(int iIndex_in) => Para(paragraph).CharLeft[iIndex_in - 1];
        public float get_CoordinateCharacterTop(int iIndex_in) => Para(paragraph).Top;
        public float get_CharacterHeight(int iIndex_in) => Para(paragraph).CharGroup[iIndex_in - 1].Size * 1.2f;
        public float get_CharacterWidth(int iIndex_in) => Para(paragraph).CharGroup[iIndex_in - 1].Size * 0.5f;
        public string get_CharacterHyperLink(int iIndex_in) => HyperLink(Para(paragraph).CharGroup[iIndex_in - 1]);
        public float get_CharacterRotatedLeft(int iIndex_in) => get_CoordinateCharacterLeft(iIndex_in);
        public float get_CharacterRotatedTop(int iIndex_in) => get_CoordinateCharacterTop(iIndex_in);

        /// <summary>Left, top, width, height, then the least left and top and the greatest right and bottom.</summary>
        public void GetCharacterRotatedBounds(int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4)
        {
            fX1 = fX3 = get_CoordinateCharacterLeft(iCharIndex_in);
            fY1 = fY3 = get_CoordinateCharacterTop(iCharIndex_in);
            fX2 = get_CharacterWidth(iCharIndex_in);
            fY2 = get_CharacterHeight(iCharIndex_in);
            fX4 = fX1 + fX2;
            fY4 = fY1 + fY2;
        }

        public void GetFirstLetterPositionInParagraph(int iParaIndex_in, out float fLeft_out, out float fTop_out)
        {
            fLeft_out = Para(iParaIndex_in).TextLeft;
            fTop_out = Para(iParaIndex_in).Top;
        }

        public void GetFirstLetteBoundInParagraph(int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4)
        {
            int current = paragraph;
            paragraph = iParaIndex_in;
            GetCharacterRotatedBounds(1, out fX1, out fY1, out fX2, out fY2, out fX3, out fY3, out fX4, out fY4);
            paragraph = current;
        }

        // The current word's characters, selected by get_CharactersCountOnParaLineWord or by
        // CurrentParagraph and CurrentWord.
        public int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in)
        {
            paragraph = iPara_in;
            word = iWord_in;
            return Para(iPara_in).Words[iWord_in - 1].Length;
        }

        public string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in) => Para(iPara_in).Words[iWord_in - 1].Value.Substring(iChar_in - 1, 1);
        public float get_CharacterLeftOnParaLineWord(int iCharIndex_in) => get_CoordinateCharacterLeft(InWord(iCharIndex_in) + 1);
        public float get_CharacterTopOnParaLineWord(int iCharIndex_in) => get_CoordinateCharacterTop(InWord(iCharIndex_in) + 1);
        public float get_CharacterWidthOnParaLineWord(int iCharIndex_in) => get_CharacterWidth(InWord(iCharIndex_in) + 1);
        public float get_CharacterHeightOnParaLineWord(int iCharIndex_in) => get_CharacterHeight(InWord(iCharIndex_in) + 1);
        public string get_CharHyperLinkOnParaLineWord(int iCharIndex_in) => get_CharacterHyperLink(InWord(iCharIndex_in) + 1);

        // Font of the character given last to a RetrieveFontInfo method.
        public void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in)
        {
            fontParagraph = paragraph;
            fontCharacter = iCharacterIndex_in - 1;
        }

        public void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in)
        {
            fontParagraph = paragraph;
            fontCharacter = InWord(iCharacterIndex_in);
        }

        public string CharacterFontName => FontName(FontGroup.Format);
        public float CharacterFontSize => FontGroup.Size;
        public int CharacterFontBoldStatus => Status(FontGroup.Format, "FontBold");
        public int CharacterFontItalicStatus => Status(FontGroup.Format, "FontItalic");
        public int CharacterFontUnderlineStatus => Status(FontGroup.Format, "FontUnderline");
        public int CharacterFontColor => FontColor(FontGroup.Format);

        // Bullets of a paragraph; BulletType answers for the one given last to a bullet method.
        public void RetrieveBulletInfo(int iParagraphIndex_in) { bulletParagraph = iParagraphIndex_in; }
        public void GetBulletInfo(int iParagraphIndex_in) { bulletParagraph = iParagraphIndex_in; }
        public int get_ParagraphBulletType(int iParagraphIndex_in) => Para(iParagraphIndex_in).Bullet != "" ? 1 : 0;
        public string get_ParagraphBulletString(int iParagraphIndex_in) => Para(iParagraphIndex_in).Bullet;
        public int BulletType => get_ParagraphBulletType(bulletParagraph);
        public int BulletLeft => (int)Para(paragraph).Left;

        // Groups of the line given last to get_CountOfGroupsHavingSameFormatsInTheLine.
        public int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in)
        {
            groupParagraph = iParagraph_in;
            return Para(iParagraph_in).Groups.Count;
        }

        public string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in) => Group(iGroupIndex_in).Text;
        public string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in) => FontName(Group(iGroupIndex_in).Format);
        public float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in) => Group(iGroupIndex_in).Size;
        public int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in) => FontColor(Group(iGroupIndex_in).Format);
        public int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in) => Status(Group(iGroupIndex_in).Format, "FontBold");
        public int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in) => Status(Group(iGroupIndex_in).Format, "FontItalic");
        public int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in) => Status(Group(iGroupIndex_in).Format, "FontUnderline");
        public float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in) => Group(iGroupIndex_in).Left;
        public float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in) => Para(groupParagraph).Top;
        public string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in) => HyperLink(Group(iGroupIndex_in));
        public int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in) => Group(iGroupIndex_in).Bulleted;
        public float get_GroupHeightHavingSameFormat(int iGroupIndex_in) => Group(iGroupIndex_in).Size * 1.2f;
        public float get_GroupWidthHavingSameFormat(int iGroupIndex_in) => Group(iGroupIndex_in).Width;
        #endregion
    }
}
