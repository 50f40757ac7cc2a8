/*
 * Checks how slide animations, sounds, pictures and embedded media turn into the Flash XML written
 * for each slide. Most tests build one slide from the shape constants and Step entries, set the
 * custom-animation behaviour, convert through the base class and read Temp/Slides/Slide1.xml. Root
 * flattens that file's top-level timeline into text lines so frame order can be checked by index.
 * The last tests call lower-level pieces directly: the main-sequence file writer, text-detail
 * saving, paragraph bounds and delay saving. Where a slide conversion would normally set the
 * private current-slide field first, they set it by reflection.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ATL_PPTAutomation;
using Xunit;
using ZendaVik.PowerFlashPoint.PowerPointToXMLConverter;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.Utils.SWFScoutSupporter;

namespace PowerFlashPoint.Tests
{
	/// <summary>Custom animations, sounds and media, converted from presentations that hold them.</summary>
	public class CustomAnimationTests : ConversionTestBase
	{
		/// <summary>
		/// Shape 3 at left 60, top 140, 200 by 100; the motion-path test builds its expected
		/// coordinates from this position.
		/// </summary>
		const string Box = "<Shape ID=\"3\" ShapeType=\"1\" Left=\"60\" Top=\"140\" Width=\"200\" Height=\"100\" FillVisible=\"1\" ForeColor=\"#4472C4\"/>";
		/// <summary>
		/// Shape 4 with two paragraphs, so paragraph-level steps can pick one of them.
		/// </summary>
		const string Points = "<Shape ID=\"4\" ShapeType=\"17\" Left=\"300\" Top=\"140\" Width=\"380\" Height=\"120\"><Paragraph>First</Paragraph><Paragraph>Second</Paragraph></Shape>";

		/// <summary>A step of the main sequence: shape, group, effect, trigger (1 click, 2 with, 3 after previous), more elements.</summary>
		static string Step(int shape, string group, string effect, int trigger, string more = "") =>
			"<Sequence><Shape>" + shape + "</Shape><EffectMainGroup>" + group + "</EffectMainGroup><EffectName>" + effect + "</EffectName><TriggerType>" + trigger +
			"</TriggerType><Speed>1</Speed>" + (more.Contains("EffectAppliedTo") ? "" : "<EffectAppliedTo>Shape</EffectAppliedTo>") + more + "</Sequence>";

		/// <summary>Converts one slide; returns its Flash XML.</summary>
		XmlDocument ConvertSlide(string shapesAndSteps, string behaviour = "AppearAtTiming")
		{
			// Each call opens another presentation, which becomes the active one, so one test can
			// convert the same slide several times with different behaviours.
			Open("<Slide>" + shapesAndSteps + "</Slide>");
			settings.Settings.SetCustomAnimationBehavior(behaviour);
			Assert.True(Convert() != null, error);
			return Xml(TempFile("Temp/Slides/Slide1.xml"));
		}

		/// <summary>The root timeline, one line a node: "PlaceObject id depth", "Script text", "ShowFrame", "RemoveObject depth".</summary>
		static string[] Root(XmlDocument slide) => slide.DocumentElement.ChildNodes.Cast<XmlElement>()
			.Where(e => e.Name == "PlaceObject" || e.Name == "Script" || e.Name == "ShowFrame" || e.Name == "RemoveObject")
			.Select(e => e.Name == "Script" ? "Script " + e.InnerText : string.Join(" ", new[] { e.Name, e.GetAttribute("id"), e.GetAttribute("depth") }.Where(p => p != ""))).ToArray();

		/// <summary>
		/// Returns the whole element as text so Contains can check attribute values. A missing
		/// element gives an empty string, which makes those checks fail.
		/// </summary>
		static string Attr(XmlDocument slide, string xpath) => ((XmlElement)slide.SelectSingleNode(xpath))?.OuterXml ?? "";

		/// <summary>
		/// Returns -1 when no line starts with the given text.
		/// </summary>
		static int Index(string[] root, string start) => System.Array.FindIndex(root, line => line.StartsWith(start));

		[Fact]
		public void AShapeEntranceWaitsForItsClickAndPlaysItsTemplateWithItsSound()
		{
			// Any file at that path serves as the sound; only where the sound is referenced is
			// checked.
			File.Copy(Path.Combine(InstallFolder, "Templates", "Delay.swf"), Path.Combine(dir, "chime.wav"));
			XmlDocument slide = ConvertSlide(Box + Step(3, "Entrance", "Fly", 1, "<Direction>4</Direction><PublishedCASound>chime.wav</PublishedCASound>"));
			string[] root = Root(slide);

			// The box is not on the slide until the click; then the Fly template brings it in.
			Assert.DoesNotContain("PlaceObject Sprite_slide1_shp3 6", root);
			// A stop comes before the effect sprite is placed, so the entrance waits for the
			// click.
			Assert.True(Index(root, "Script stop();") < Index(root, "PlaceObject CA_Slide1_Effect1 6"));
			Assert.Contains("Templates\\Shape\\Entrance\\Fly.swf", Attr(slide, "//ExternalSprite[@id='template_Slide1_Effect1_Para0_Mult1']"));
			// The effect sprite attaches the shape's exported sprite instead of the shape being
			// placed on the root timeline.
			Assert.Contains("attachMovie(\"export_Sprite_slide1_shp3\"", slide.SelectSingleNode("//Sprite[@id='slide1_Effect1_Mult1']/Script").InnerText);
			Assert.True(Index(root, "Script CA_Slide1_Effect1.attachMovie(\"export_slide1_Effect1_Para0_Mult1\"") > 0);
			// The sound is taken from the Modified_files copy and is played from the effect
			// sprite's script via its export name.
			Assert.Contains("Modified_files\\chime.wav", Attr(slide, "//Sound[@id='slide1_ca_sound1']"));
			Assert.Contains("var exportSoundName=\"export_slide1_ca_sound1\"", slide.SelectSingleNode("//Sprite[@id='slide1_Effect1_Mult1']/SpriteScript").InnerText);
		}

		[Fact]
		public void AParagraphAnimationLeavesItsParagraphOutOfTheShapeUntilItRuns()
		{
			// ParagraphIndex 2 animates only "Second"; "First" stays in the shape's own sprite.
			XmlDocument slide = ConvertSlide(Points + Step(4, "Entrance", "Fade", 1, "<EffectAppliedTo>Text</EffectAppliedTo><ParagraphIndex>2</ParagraphIndex>"));

			// Paragraph 1 is placed inside the shape sprite, paragraph 2 is not, and the effect
			// sprite attaches paragraph 2 when it runs.
			Assert.NotNull(slide.SelectSingleNode("//Sprite[@id='Sprite_slide1_shp4']/PlaceObject[@id='sld1shp4para1sprt']"));
			Assert.Null(slide.SelectSingleNode("//Sprite[@id='Sprite_slide1_shp4']/PlaceObject[@id='sld1shp4para2sprt']"));
			Assert.Contains("attachMovie(\"export_sld1shp4para2sprt\"", slide.SelectSingleNode("//Sprite[@id='slide1_Effect1_para2_Multi1_Sequence1']/Script").InnerText);
			Assert.Contains("PlaceObject CA_Slide1_Effect1 8", Root(slide));
		}

		[Fact]
		public void LetterByLetterTextBecomesAMovieOfOneEffectPerLetter()
		{
			// "Hi you" has six characters, one of them a blank.
			XmlDocument slide = ConvertSlide("<Shape ID=\"5\" ShapeType=\"17\" Left=\"60\" Top=\"300\" Width=\"600\" Height=\"40\"><Paragraph>Hi you</Paragraph></Shape>" +
				Step(5, "Entrance", "Appear", 1, "<EffectAppliedTo>Text</EffectAppliedTo><ParagraphIndex>1</ParagraphIndex><AnimateText>1</AnimateText><DelayBetLetters>50</DelayBetLetters>"));

			Assert.Contains("PlaceObject shp5para1effect1 7", Root(slide));
			XmlDocument letters = Xml(TempFile("PPTtoXML/sld1shp5para1effect1.xml"));
			// "Hi you": five letters, each in its own effect instance (the blank has no movie).
			string[] scripts = letters.SelectNodes("/FlashMovie/SpriteScript").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
			// The blank gets no movie, so there are five scripts, each told the total of 5 letters
			// and the 50 delay.
			Assert.Equal(5, scripts.Length);
			Assert.All(scripts, s => Assert.Contains("lettersCount=5;var nLetterDelay=50;", s));
			Assert.True(File.Exists(TempFile("PPTtoXML/sld1shp5para1effect1.swf")));
		}

		[Fact]
		public void AMotionPathMovesTheShapeAndLaterEffectsStartWhereItEnds()
		{
			// Path coordinates are fractions of the slide: the line runs right half the width,
			// then up a fifth of the height.
			XmlDocument slide = ConvertSlide(Box + Step(3, "MotionPath", "Custom Path", 1, "<Effect>0</Effect><MotionPathData>M 0 0 L 0.5 0 L 0.5 -0.2 E</MotionPathData>") +
				Step(3, "Exit", "Fade", 3));

			Assert.Contains("MotionPathTemplates\\CA_Slide1_Effect1.swf", Attr(slide, "//ExternalSprite[@id='CA_Slide1_Effect1']"));
			// Scaled by the 720 by 540 slide: 0.5 × 720 = 360 across and -0.2 × 540 = -108
			// vertically.
			Assert.Contains("var px=[0,360,360];var py=[0,0,-108];", Xml(TempFile("Temp/MotionPathTemplates/CA_Slide1_Effect1.xml")).OuterXml);
			// The later exit starts where the path ends: 60 + 360 = 420 left and 140 - 108 = 32
			// top.
			Assert.Contains("var shapeLeft = 420;var shapeTop = 32;", slide.SelectSingleNode("//Sprite[@id='slide1_Effect2_Mult1']/SpriteScript").InnerText);
		}

		[Fact]
		public void SoundsPlayFromTheTransitionAndFromAMediaShape()
		{
			File.Copy(Path.Combine(InstallFolder, "Templates", "Delay.swf"), Path.Combine(dir, "chime.wav"));
			// Shape type 16 carries the media; the same file is also the transition sound.
			Open("<Slide SlideTransitionName=\"Fade\" SlideTransEffectSound=\"chime.wav\"><Shape ID=\"7\" ShapeType=\"16\" Left=\"440\" Top=\"300\" Width=\"60\" Height=\"60\"/>" +
				Step(7, "Media", "Media Play", 1, "<PublishedMedia>chime.wav</PublishedMedia>") + "</Slide>");
			Assert.NotNull(Convert());
			XmlDocument slide = Xml(TempFile("Temp/Slides/Slide1.xml"));

			Assert.Contains("Modified_files\\chime.wav", Attr(slide, "//Sound[@id='slide1_media7']"));
			Assert.Contains("attachSound(\"export_slide1_media7\")", slide.SelectSingleNode("//SpriteScript[contains(., 'mediaSound')]").InnerText);
			// A media step gets no effect template, unlike the shape effects.
			Assert.Null(slide.SelectSingleNode("//ExternalSprite[starts-with(@id, 'template_')]"));
			// The transition sound is referenced from Original_files, while the media sound comes
			// from Modified_files.
			Assert.EndsWith("Original_files\\chime.wav", ((XmlElement)Xml(TempFile("Temp/TransInfo.xml")).SelectSingleNode("//Transition")).GetAttribute("SoundFileName"));
		}

		[Fact]
		public void AGifPictureBecomesAMovieOfTheGifsSize()
		{
			// A blank 40 by 30 GIF, placed in a 160 by 120 picture shape.
			using (var gif = new Bitmap(40, 30))
				gif.Save(Path.Combine(dir, "anim.gif"), ImageFormat.Gif);
			XmlDocument slide = ConvertSlide("<Shape ID=\"2\" ShapeType=\"13\" Left=\"40\" Top=\"130\" Width=\"160\" Height=\"120\" FillVisible=\"1\" ImagePath=\"anim.gif\"/>");

			Assert.Contains("PPTtoXML\\Sld12gif.swf", Attr(slide, "//ExternalSprite[@id='slide1_shp2_Video']"));
			SWFInfo movie = SWFScoutLibSupporter.GetSWFInfo(TempFile("PPTtoXML/Sld12gif.swf"));
			// The movie keeps the GIF's own 40 by 30 size, not the shape's.
			Assert.Equal(new[] { 40, 30 }, new[] { movie.XMax - movie.XMin, movie.YMax - movie.YMin });
		}

		[Fact]
		public void AVideoIsConvertedByFfmpegAndPlacedAsTheMovieObject()
		{
			// Needs ffmpeg on the path; it writes a one-second 64 by 48 test-pattern clip at 5
			// frames a second.
			Process.Start(new ProcessStartInfo("ffmpeg", "-y -loglevel error -f lavfi -i testsrc=d=1:s=64x48:r=5 \"" + Path.Combine(dir, "clip.avi") + "\"") { UseShellExecute = false }).WaitForExit();
			XmlDocument slide = ConvertSlide("<Shape ID=\"4\" ShapeType=\"16\" Left=\"240\" Top=\"130\" Width=\"160\" Height=\"120\" VideoFilePath=\"clip.avi\"/>");

			Assert.Contains("Temp\\clip.avi.swf", Attr(slide, "//ExternalSprite[@id='slide1_shp4_Video']"));
			SWFInfo movie = SWFScoutLibSupporter.GetSWFInfo(TempFile("Temp/clip.avi.swf"));
			// Unlike the GIF, the converted video is sized to the 160 by 120 shape, not to the
			// clip's 64 by 48.
			Assert.Equal(new[] { 160, 120 }, new[] { movie.XMax - movie.XMin, movie.YMax - movie.YMin });
			Assert.NotNull(slide.SelectSingleNode("//Sprite[@id='Sprite_slide1_shp4']/PlaceObject[@name='movieObject']"));
		}

		[Fact]
		public void AnEmbeddedFlashMovieComesOffTheClipboardAndAYouTubeMovieUsesTheSupporter()
		{
			// Any existing movie serves; the embedded copy must match it byte for byte.
			byte[] movie = File.ReadAllBytes(Path.Combine(InstallFolder, "Templates", "youtubesupporter.swf"));
			File.WriteAllBytes(Path.Combine(dir, "movie.swf"), movie);
			XmlDocument slide = ConvertSlide(
				"<Shape ID=\"5\" ShapeType=\"7\" Left=\"440\" Top=\"130\" Width=\"160\" Height=\"120\" ProgID=\"ShockwaveFlash.ShockwaveFlash.10\" FlashMoviePath=\"movie.swf\" EmbeddedFlashMovie=\"1\"/>" +
				"<Shape ID=\"6\" ShapeType=\"7\" Left=\"40\" Top=\"300\" Width=\"320\" Height=\"200\" ProgID=\"ShockwaveFlash.ShockwaveFlash.10\" FlashMoviePath=\"http://www.youtube.com/v/x\"/>");

			Assert.Contains("PPTtoXML\\Sld15.swf", Attr(slide, "//ExternalSprite[@id='slide1_shp5']"));
			Assert.Equal(movie, File.ReadAllBytes(TempFile("PPTtoXML/Sld15.swf")));
			// A shape whose movie path is a web-video URL uses the supporter template, and the URL
			// is handed to it in the shape's script.
			Assert.Contains("Templates\\youtubesupporter.swf", Attr(slide, "//ExternalSprite[@id='slide1_shp6']"));
			Assert.Contains("youTubeMovieURL=\"http://www.youtube.com/v/x\"", slide.SelectSingleNode("//Sprite[@id='Sprite_slide1_shp6']/SpriteScript").InnerText);
		}

		[Fact]
		public void TriggersDecideTheFramesAndDelaysReachTheTemplates()
		{
			// Triggers in order: click, with previous, after previous, click; the second step also
			// waits 0.5.
			XmlDocument slide = ConvertSlide(Box + Points.Replace("<Paragraph>Second</Paragraph>", "") +
				Step(3, "Entrance", "Fade", 1) + Step(4, "Entrance", "Fade", 2, "<Delay>0.5</Delay>") + Step(3, "Emphasis", "Spin", 3) + Step(4, "Exit", "Fade", 1));
			string[] root = Root(slide);
			int[] places = new[] { "PlaceObject CA_Slide1_Effect1", "PlaceObject CA_Slide1_Effect2", "PlaceObject CA_Slide1_Effect3", "PlaceObject CA_Slide1_Effect4" }.Select(p => Index(root, p)).ToArray();
			// Positions of every stop script, one per frame that waits.
			int[] frames = root.Select((line, i) => line == "Script stop();" ? i : -1).Where(i => i >= 0).ToArray();

			// Click: a new frame; with previous: the same frame; after previous: a new frame the
			// effects before it play on to; the slide's own last stop follows.
			Assert.Equal(4, frames.Length);
			Assert.True(frames[0] < places[0] && places[1] < frames[1] && frames[1] < places[2] && places[2] < frames[2] && frames[2] < places[3] && places[3] < frames[3]);
			// Effect2 is followed by an after-previous step and has the flag set true; Effect3 is
			// followed by a click step and has it false.
			Assert.Contains("bPlayParentMovieAfterAllAnimation =true", slide.SelectSingleNode("//Sprite[@id='slide1_Effect2_Mult1']/SpriteScript").InnerText);
			Assert.Contains("bPlayParentMovieAfterAllAnimation =false", slide.SelectSingleNode("//Sprite[@id='slide1_Effect3_Mult1']/SpriteScript").InnerText);
			// The step's 0.5 delay reaches the effect sprite's script unchanged.
			Assert.Contains("var CADelay =0.5;", slide.SelectSingleNode("//Sprite[@id='slide1_Effect2_Mult1']/SpriteScript").InnerText);
			Assert.Contains("Templates\\Shape\\Exit\\Fade.swf", Attr(slide, "//ExternalSprite[@id='template_Slide1_Effect4_Para0_Mult1']"));
		}

		[Fact]
		public void BehavioursPlayTheEffectsOnlyAppearOrShowEverythingAtOnce()
		{
			string steps = Box + Step(3, "Entrance", "Fly", 1) + Step(3, "Exit", "Fade", 3);

			// With the default behaviour, the shape is not placed until its entrance, and the exit
			// effect takes over the shape's depth 6.
			string[] timing = Root(ConvertSlide(steps, "AppearAtTiming"));
			Assert.DoesNotContain("PlaceObject Sprite_slide1_shp3 6", timing);
			Assert.Contains("PlaceObject CA_Slide1_Effect2 6", timing);

			// Appear: the shape appears on the click and goes after it, with no template, and the
			// slide plays on by itself to the exit.
			XmlDocument appear = ConvertSlide(steps, "Appear");
			string[] root = Root(appear);
			Assert.Null(appear.SelectSingleNode("//ExternalSprite[starts-with(@id, 'template_')]"));
			Assert.Equal(new[] { "Script stop();", "ShowFrame", "PlaceObject Sprite_slide1_shp3 6", "ShowFrame", "RemoveObject 6" }, root.Skip(Index(root, "Script stop();")).Take(5));

			// Static places the shape at once and uses no effect templates.
			XmlDocument still = ConvertSlide(steps, "Static");
			Assert.Contains("PlaceObject Sprite_slide1_shp3 6", Root(still));
			Assert.Null(still.SelectSingleNode("//ExternalSprite[starts-with(@id, 'template_')]"));
		}

		[Fact]
		public void AShapeWithNoTextIsAnimatedAndAStepOnAMissingShapeIsLeftOut()
		{
			// The step on missing shape 9 is dropped but still counted, so the Spin is Effect2; a
			// shape with no text is still animated.
			XmlDocument slide = ConvertSlide(Box + Step(9, "Entrance", "Fly", 1) + Step(3, "Emphasis", "Spin", 1));

			Assert.Null(slide.SelectSingleNode("//ExternalSprite[@id='template_Slide1_Effect1_Para0_Mult1']"));
			Assert.Contains("PlaceObject Sprite_slide1_shp3 6", Root(slide));
			Assert.Contains("Templates\\Shape\\Emphasis\\Spin.swf", Attr(slide, "//ExternalSprite[@id='template_Slide1_Effect2_Para0_Mult1']"));
		}

		[Fact]
		public void AShapesTextDetailsAreSavedCharByCharOnlyWhenItIsAnimatedLetterByLetter()
		{
			// Shape 4 is animated letter by letter; the box gets text "Still" but no text
			// animation, so the two forms of text saving can be told apart.
			Open("<Slide>" + Points.Replace("First", "Hi you").Replace("Second", "Go") + Box.Replace("/>", "><Paragraph>Still</Paragraph></Shape>") +
				Step(4, "Entrance", "Appear", 1, "<EffectAppliedTo>Text</EffectAppliedTo><ParagraphIndex>1</ParagraphIndex><AnimateText>1</AnimateText>") + "</Slide>");
			string sequences = Path.Combine(dir, "CustomAnimations.xml"), details = Path.Combine(dir, "Text.xml");
			var common = new CommonClass();
			common.StartAutomation();
			// Writes the main-sequence file that the text saving reads to find which shapes are
			// animated letter by letter.
			common.CreateMainSequenceInfoXMLFile("", sequences);
			// The slide conversion sets the current slide before the shapes' text is read.
			var converter = new PPTtoXMLConversion { CustomAnimationsXMLFilePath = sequences };
			typeof(PPTtoXMLConversion).GetField("m_iCurrentSlide", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(converter, 1);
			string[] Paragraphs() => Xml(details).SelectNodes("/Paragraph/SpriteScript").Cast<XmlNode>()
				.Select(p => string.Concat(p.SelectNodes("Line/Char/@Text").Cast<XmlNode>().Select(c => c.Value))).ToArray();

			// The second form writes paragraph details whatever the animation; shape index 1 is
			// the first shape, Points.
			converter.SaveShapeTextDetailsInXMLFile2(details, 1);
			Assert.Equal(new[] { "Hi you", "Go" }, Paragraphs());
			int[] x = Xml(details).SelectNodes("/Paragraph/SpriteScript[1]/Line[1]/Char/@X").Cast<XmlNode>().Select(c => int.Parse(c.Value)).ToArray();
			Assert.Equal(6, x.Length);
			// X offsets must rise strictly across all six characters of "Hi you", the blank
			// included; the message lists them on failure.
			Assert.True(x.Zip(x.Skip(1), (a, b) => a < b).All(grows => grows), string.Join(" ", x));

			// The first form writes the paragraphs only for a shape animated letter by letter.
			converter.SaveShapeTextDetailsInXMLFile(details, 2);
			// Shape index 2, the box, has no letter-by-letter step, so the root stays empty.
			Assert.False(Xml(details).DocumentElement.HasChildNodes);
			converter.SaveShapeTextDetailsInXMLFile(details, 1);
			Assert.Equal(new[] { "Hi you", "Go" }, Paragraphs());
		}

		[Fact]
		public void CharByCharTextReadsEachParagraphsOwnCharacters()
		{
			Open("<Slide>" + Points.Replace("First", "Hi").Replace("Second", "Go") + "</Slide>");
			// The per-character XML files are written here, so the folder must exist first.
			Directory.CreateDirectory(TempFile("PPTtoXML"));
			// Movie settings the method reads, all given as strings.
			var converter = new PPTtoXMLConversion { MovieFrameRate = "12", MovieVersion = "8", MovieCompressed = "False", JpegCompression = "80" };
			typeof(PPTtoXMLConversion).GetField("m_iCurrentSlide", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(converter, 1);
			var writer = new FlashXMLDocWriter();
			// Header and paragraph document are prepared the way a slide conversion would, before
			// the private method runs.
			writer.CreateMovieHeaderNode(new MovieAttributes());
			var paragraphs = new ShapeParagraphsManip();
			paragraphs.CreateShapeParagraphsXML();
			typeof(PPTtoXMLConversion).GetMethod("AddSpriteForParagraphsInThisShapeByCharByChar", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(converter, new object[] { new ShapeInfo { shapeIndex = 1, shapeID = "4" }, writer, paragraphs });

			// The first character of paragraph 2 must be G from "Go", not a character from
			// paragraph 1.
			Assert.Equal("G", Xml(TempFile("PPTtoXML/sld1shp4para2line1char1.xml")).SelectSingleNode("//Text2").InnerText);
		}

		[Fact]
		public void RotatedParagraphBoundsAreSetWhereTheyAreRead()
		{
			var paragraphs = new ShapeParagraphsManip();
			paragraphs.CreateShapeParagraphsXML();
			// One paragraph, index 1, 100 by 20, with its four corner points.
			paragraphs.CreateParagraphNode(1, 100, 20, 0, 0, 100, 0, 100, 20, 0, 20);
			var block = new structBlockNodeInfo();
			block.SetBlockInfo("0", "0", "1", "c1", "Text", "");
			paragraphs.CreateBlockNode(block);
			// Reading must be started before CurrentParagraphIndex selects the paragraph whose
			// bounds are set and read.
			paragraphs.InitDocReading();
			paragraphs.CurrentParagraphIndex = 1;

			paragraphs.SetParagraphRotatedBounds(1, 2, 3, 4, 5, 6, 7, 8);
			int[] c = new int[8];
			paragraphs.GetParagraphRotatedBounds(ref c[0], ref c[1], ref c[2], ref c[3], ref c[4], ref c[5], ref c[6], ref c[7]);
			// The eight rotated-bound values come back in the order they were set.
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, c);
		}

		[Fact]
		public void ANewDelayIsSavedIntoTheSelectedStep()
		{
			Open("<Slide>" + Box + Step(3, "Entrance", "Fade", 1, "<Delay>0</Delay>") + Step(3, "Exit", "Fade", 1, "<Delay>0</Delay>") + "</Slide>");
			string sequences = Path.Combine(dir, "CustomAnimations.xml");
			var common = new CommonClass();
			common.StartAutomation();
			common.CreateMainSequenceInfoXMLFile("", sequences);
			var reader = new CustomAnimDocReader();
			reader.LoadCustomAnimDoc(sequences);
			reader.SlideIndex = 1;
			// Selects slide 1's first step; sequence indexes count from 1.
			reader.SequenceIndex = 1;

			Assert.True(reader.SetAndSaveDelay(2, sequences));
			// Only the selected first step changes to 2; the second keeps 0.
			Assert.Equal(new[] { "2", "0" }, Xml(sequences).SelectNodes("//Sequence/Delay").Cast<XmlNode>().Select(n => n.InnerText));
		}
	}
}
