using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using ATL_PPTAutomation;
using Xunit;

namespace PowerFlashPoint.Tests
{
	/// <summary>Conversion on PowerPoint 2007 and later: from the saved .pptx copy and its intermediate XML.</summary>
	public class PowerPoint2007Tests : ConversionTestBase
	{
		/// <summary>
		/// Slide 1: a transition sound, an inserted sound, a picture and a box that flies in with a
		/// sound; slide 2: a GIF picture.
		/// </summary>
		const string Slides = "<Slide SlideTransitionName=\"Fade\" SlideTransEffectSound=\"chime.wav\">" +
			"<Shape ID=\"3\" ShapeType=\"13\" Left=\"60\" Top=\"140\" Width=\"240\" Height=\"160\" FillVisible=\"1\" ImagePath=\"photo.png\"/>" +
			"<Shape ID=\"4\" ShapeType=\"1\" Left=\"400\" Top=\"140\" Width=\"200\" Height=\"100\" FillVisible=\"1\" ForeColor=\"#4472C4\"/>" +
			"<Sound File=\"chime.wav\" Loop=\"2\" StopAfterSlides=\"1\"/>" +
			"<Sequence><Shape>4</Shape><EffectMainGroup>Entrance</EffectMainGroup><EffectName>Fly</EffectName><TriggerType>1</TriggerType>" +
			"<Speed>1</Speed><EffectAppliedTo>Shape</EffectAppliedTo><PublishedCASound>chime.wav</PublishedCASound></Sequence></Slide>" +
			"<Slide><Shape ID=\"2\" ShapeType=\"13\" Left=\"40\" Top=\"130\" Width=\"160\" Height=\"120\" FillVisible=\"1\" ImagePath=\"anim.gif\"/></Slide>";
		const string Media = "Temp\\Publish\\Modified\\ppt\\media\\";

		/// <summary>Converts the slides as a presentation of that PowerPoint version; returns slide 1's Flash XML.</summary>
		XmlDocument Convert(int version)
		{
			File.Copy(Path.Combine(InstallFolder, "Templates", "Delay.swf"), Path.Combine(dir, "chime.wav"), true);
			using (var picture = new Bitmap(40, 30))
			{
				picture.Save(Path.Combine(dir, "photo.png"), ImageFormat.Png);
				picture.Save(Path.Combine(dir, "anim.gif"), ImageFormat.Gif);
			}
			string path = Path.Combine(dir, "Talk" + version + ".xml");
			File.WriteAllText(path, "<Presentation PowerPointVersionNumber=\"" + version + "\">" + Slides + "</Presentation>");
			PowerPointApplication.Open(path);
			Assert.True(Convert() != null, error);
			return Xml(TempFile("Temp/Slides/Slide1.xml"));
		}

		static string Attr(XmlDocument doc, string xpath) => ((XmlElement)doc.SelectSingleNode(xpath))?.OuterXml ?? "";

		[Theory]
		[InlineData(12)]
		[InlineData(14)]
		public void SoundsPicturesAndAnimationsComeFromTheSavedCopy(int version)
		{
			XmlDocument slide = Convert(version);
			XmlDocument pres = Xml(TempFile("Temp/Pres.xml"));

			Assert.Contains(Media + "chime.wav", Attr(pres, "//Sound[@id='slide1_sound1']"));
			Assert.Contains("slide1_sound1.attachSound(\"export_slide1_sound1\")", pres.OuterXml);
			Assert.Contains("slide1_shp3.png", slide.OuterXml);
			Assert.Contains("Templates\\Shape\\Entrance\\Fly.swf", Attr(slide, "//ExternalSprite[@id='template_Slide1_Effect1_Para0_Mult1']"));
			Assert.Contains(Media + "chime.wav", Attr(slide, "//Sound[@id='slide1_ca_sound1']"));
			// The GIF is found through the intermediate XML; on version 12 only with the shape ID list handed over.
			Assert.Contains("PPTtoXML\\Sld22gif.swf", Attr(Xml(TempFile("Temp/Slides/Slide2.xml")), "//ExternalSprite[@id='slide2_shp2_Video']"));

			// The transition sound comes from the intermediate XML, on later versions too.
			string transSound = ((XmlElement)Xml(TempFile("Temp/TransInfo.xml")).SelectSingleNode("//Transition[@SlideIndex='1']")).GetAttribute("SoundFileName");
			Assert.Equal(Temp + "\\" + Media + "chime.wav", transSound);
			Assert.Contains(Media + "chime.wav", Attr(pres, "//Sound[@id='TransSound1']"));
		}

		[Fact]
		public void ASlideMovieOfItsOwnPlaysTheInsertedSoundFromTheMediaFolder()
		{
			settings.Settings.SetOutputAdditionalFeatures(false, true, false, false);
			XmlDocument slide = Convert(14);

			Assert.Contains("InsertSoundEffect = _parent.slide1_sound1;", slide.OuterXml);
			Assert.Contains("var repeatCount = 2;", slide.OuterXml);
			Assert.Contains(Media + "chime.wav", Attr(Xml(TempFile("Temp/SSWFPS/Pres.xml")), "//Sound[@id='slide1_sound1']"));
		}

		[Fact]
		public void ASecondConversionIntoTheSameTempFolderWorksAsTheFirst()
		{
			Convert(12);
			File.WriteAllText(TempFile("marker.txt"), "");
			PowerPointApplication.Close(1);
			// An install folder whose path does not name PowerFlashPoint: the temp folder is not cleared.
			string install = Path.Combine(dir, "sdk");
			Process.Start(new ProcessStartInfo("cp", "-r \"" + InstallFolder + "\" \"" + install + "\"") { UseShellExecute = false }).WaitForExit();
			Register(install);
			XmlDocument slide = Convert(12);

			Assert.True(File.Exists(TempFile("marker.txt")));
			Assert.Contains(Media + "chime.wav", Attr(slide, "//Sound[@id='slide1_ca_sound1']"));
			Assert.False(File.Exists(TempFile("Temp/Publish/Modified.zip")));
		}
	}
}
