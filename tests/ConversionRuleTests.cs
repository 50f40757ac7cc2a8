/*
 * Runs whole conversions of small presentations, each built from XML slide snippets, and checks
 * what they leave behind: intermediate XML in Temp, slide and master movies, and output files and
 * events. Each test covers one rule of the converter. Open, Convert, settings, listener, error and
 * TempFile come from ConversionTestBase. The tests expect Convert to give the output folder on
 * success and null on failure, with the message in error. Several tests convert the same
 * presentation more than once with different settings and read the files of the latest run.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;
using ZendaVik.Utils.SWFScoutSupporter;

namespace PowerFlashPoint.Tests
{
	public class ConversionRuleTests : ConversionTestBase
	{
		/// <summary>
		/// Gives the SlideIndex of every note in SlideNotes.xml, in document order, which tells a
		/// test which slides went through conversion.
		/// </summary>
		string[] Notes() => Xml(TempFile("Temp/SlideNotes.xml")).SelectNodes("//Note/@SlideIndex").Cast<XmlNode>().Select(n => n.Value).ToArray();

		[Fact]
		public void HiddenSlidesAndTransitionsFollowTheSlideShowOptions()
		{
			Open(TitleSlide + HiddenSlide + LastSlide);
			// With all three slide show options false, the hidden middle slide is still expected
			// to be converted. That means a Slide3 movie, notes for slides 1 to 3, and no
			// Transition element at all.
			settings.Settings.SetSlideShowOptions(false, false, false);
			Assert.NotNull(Convert());

			Assert.True(File.Exists(TempFile("Output/Slides/Slide3.swf")));
			Assert.Equal(new[] { "1", "2", "3" }, Notes());
			Assert.Empty(Xml(TempFile("Temp/TransInfo.xml")).SelectNodes("//Transition"));
		}

		[Fact]
		public void PlayerTypeDecidesWhatTheOutputFolderHolds()
		{
			Open(TitleSlide);
			// The "button" skin is expected to leave no Pres.swf in the output, a Talk.swf whose
			// XMax is 720, and a player XML that names WithoutPlayerTemplate.swf.
			settings.Settings.SetPlayerSkin("button");
			string output = Convert();
			Assert.False(File.Exists(Path.Combine(output, "Pres.swf")));
			Assert.Equal(720, SWFScoutLibSupporter.GetSWFInfo(Path.Combine(output, "Talk.swf")).XMax);
			Assert.Contains("WithoutPlayerTemplate.swf", File.ReadAllText(TempFile("Temp/PlayerXML.xml")));

			// With the "null" skin, Talk.swf must be the very bytes of the Pres.swf built in Temp.
			settings.Settings.SetPlayerSkin("null");
			output = Convert();
			Assert.False(File.Exists(Path.Combine(output, "Pres.swf")));
			Assert.Equal(File.ReadAllBytes(TempFile("Output/Pres.swf")), File.ReadAllBytes(Path.Combine(output, "Talk.swf")));

			// Only the Default skin copies Pres.swf into the output. Here Talk.swf is wider (XMax
			// 785) and the player XML points at the skin's own movie.
			settings.Settings.SetPlayerSkin("Default");
			output = Convert();
			Assert.True(File.Exists(Path.Combine(output, "Pres.swf")));
			Assert.Equal(785, SWFScoutLibSupporter.GetSWFInfo(Path.Combine(output, "Talk.swf")).XMax);
			Assert.Contains("PlayerSkin\\Default.swf", File.ReadAllText(TempFile("Temp/PlayerXML.xml")));
		}

		[Fact]
		public void OneSwfPerSlidePutsTheSlideMoviesInTheOutput()
		{
			Open(TitleSlide + LastSlide);
			// Only the second additional-feature flag is set. The output must then hold exactly
			// one movie per slide, plus a Pres.swf equal to the one built under Temp/SSWFPS, whose
			// XML refers to the slide files.
			settings.Settings.SetOutputAdditionalFeatures(false, true, false, false);
			string output = Convert();

			Assert.Equal(new[] { "Slide1.swf", "Slide2.swf" }, Directory.GetFiles(Path.Combine(output, "Slides")).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(File.ReadAllBytes(TempFile("Output/SSWFPS/Pres.swf")), File.ReadAllBytes(Path.Combine(output, "Pres.swf")));
			Assert.Contains("Slides/Slide2.swf", File.ReadAllText(TempFile("Temp/SSWFPS/Pres.xml")));
		}

		[Fact]
		public void ThumbnailsExeAndCdPackageAreMadeWhenAsked()
		{
			Open(TitleSlide + LastSlide);
			settings.CreateThumbnail = true;
			settings.ThumbnailWidth = 200;
			settings.ThumbnailHeight = 150;
			settings.GenerateEXE = true;
			// Thumbnails must come out at exactly the size asked for. With the third
			// additional-feature flag set, the output is expected to hold an AutoRun.inf that
			// opens Talk.
			settings.Settings.SetOutputAdditionalFeatures(false, false, true, false);
			string output = Convert();

			using (var thumb = new Bitmap(Path.Combine(output, "Thumbnails", "Slide2.jpg")))
				Assert.Equal(new Size(200, 150), thumb.Size);
			byte[] exe = File.ReadAllBytes(Path.Combine(output, "Talk.exe"));
			byte[] player = File.ReadAllBytes(Path.Combine(InstallFolder, "SupportFiles", "SAFlashPlayer.exe"));
			// The exe must begin with the whole SAFlashPlayer.exe from the install folder. Four
			// fixed bytes are expected eight bytes before its end.
			Assert.Equal(player, exe.Take(player.Length));
			Assert.Equal(new byte[] { 0x56, 0x34, 0x12, 0xFA }, exe.Skip(exe.Length - 8).Take(4));
			Assert.Equal(new[] { "[autorun]", "open=Talk" }, File.ReadAllLines(Path.Combine(output, "AutoRun.inf")));
		}

		[Fact]
		public void JpegQualityBelowHundredReencodesTheSlideImages()
		{
			Open(TitleSlide);
			settings.Settings.SetJpegQuality("100");
			Convert();
			long full = new FileInfo(TempFile("Temp/Thumbnails/Slide1.jpg")).Length;
			// The same one-slide presentation is converted again at quality 20. Its Temp thumbnail
			// must then be smaller than the one written at quality 100.
			settings.Settings.SetJpegQuality("20");
			Convert();
			Assert.True(new FileInfo(TempFile("Temp/Thumbnails/Slide1.jpg")).Length < full);
		}

		[Fact]
		public void BackgroundsAndMastersComeFromTheSlides()
		{
			const string master = "<Slide FollowMasterBackground=\"1\" MasterName=\"Blue\" BackgroundColor=\"#0000FF\"/>";
			// The slides are title, Blue, Blue and Red. The Red slide keeps BackgroundColor
			// #0000FF, because Replace changes only the master name.
			Open(TitleSlide + master + master + master.Replace("Blue", "Red"));
			Assert.NotNull(Convert());

			// Slide 3 repeats slide 2's master, so only slides 2 and 4, the first slide of each
			// master name, get a MasterN movie, and Pres.xml must name both.
			Assert.Equal(new[] { "Master2.swf", "Master4.swf" }, Directory.GetFiles(TempFile("Output/Slides"), "Master*").Select(Path.GetFileName).OrderBy(n => n));
			string presentation = File.ReadAllText(TempFile("Temp/Pres.xml"));
			Assert.Contains("Master2.swf", presentation);
			Assert.Contains("Master4.swf", presentation);
			// The background picture left behind is the last slide's own colour.
			using (var background = new Bitmap(TempFile("Temp/Slides/SlideBackgroundImag.jpg")))
			{
				// A pixel near the corner must be strongly blue and hardly red, which fits the
				// #0000FF that every master slide carries.
				Color pixel = background.GetPixel(10, 10);
				Assert.True(pixel.B > 200 && pixel.R < 40, pixel.ToString());
			}
		}

		[Fact]
		public void AutoAdvanceSlidesGetTheDelayControllerAndOthersStop()
		{
			Open(TitleSlide + LastSlide);
			Assert.NotNull(Convert());

			// The title slide's movie must stop and hold no delay controller, while the last
			// slide's movie must hold one.
			Assert.DoesNotContain("ID_DelayBetweenAutoAdvances", File.ReadAllText(TempFile("Temp/Slides/Slide1.xml")));
			Assert.Contains("stop();", File.ReadAllText(TempFile("Temp/Slides/Slide1.xml")));
			Assert.Contains("ID_DelayBetweenAutoAdvances", File.ReadAllText(TempFile("Temp/Slides/Slide2.xml")));
		}

		[Fact]
		public void ScriptNumbersKeepTheirDecimalPointUnderACommaCulture()
		{
			// Speed and Delay are given with decimal commas and the advance time with a point.
			// Under de-DE, all three must still reach the slide script with a decimal point.
			Open("<Slide AutomaticAdvanceTime=\"2.5\"><Shape ID=\"3\" ShapeType=\"1\" Left=\"60\" Top=\"140\" Width=\"200\" Height=\"100\" FillVisible=\"1\"/>" +
				"<Sequence><Shape>3</Shape><EffectMainGroup>Entrance</EffectMainGroup><EffectName>Fade</EffectName><TriggerType>1</TriggerType>" +
				"<Speed>0,5</Speed><Delay>1,5</Delay><EffectAppliedTo>Shape</EffectAppliedTo></Sequence></Slide>");
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.NotNull(Convert());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			string slide = File.ReadAllText(TempFile("Temp/Slides/Slide1.xml"));
			Assert.Contains("var delay =2.5;", slide);
			Assert.Contains("var CADelay =1.5;", slide);
			Assert.Contains("var nSpeed= 0.5;", slide);
		}

		[Fact]
		public void TheOriginalPresentationIsPublishedIntoThePublishFolder()
		{
			Open(TitleSlide);
			// The Publish folder is removed first, so the files found afterwards can only have
			// been written by this call.
			if (Directory.Exists(TempFile("Temp/Publish")))
				Directory.Delete(TempFile("Temp/Publish"), true);
			new ZendaVik.PowerFlashPoint.PowerPointToXMLConverter.PPTtoXMLConversion().PublishPresentationToTempFolder();

			Assert.True(File.Exists(TempFile("Temp/Publish/Original.htm")));
			Assert.True(File.Exists(TempFile("Temp/Publish/Original_files/slide0001.htm")));
		}

		[Fact]
		public void EventsReachEveryListenerInOrder()
		{
			Open(TitleSlide + LastSlide);
			var converter = new ZendaVik.PowerFlashPoint.PFPConverterSDK.PFPConverter();
			var second = new RecordingListener();
			converter.AddEventListner(second);
			Assert.NotNull(Convert(converter));

			// A listener added to the converter must receive exactly the events the base class's
			// listener receives.
			Assert.Equal(listener.Events, second.Events);
			// With progress events left out, slides are expected to run from last to first, each
			// start closed by its end, followed by one end for the whole run.
			var order = listener.Events.Where(e => !e.Contains("progress")).ToArray();
			Assert.Equal(new[] { "slide start 2", "slide end", "slide start 1", "slide end", "end" }, order);
			Assert.Contains("progress 2 Converting slide 2 of slides 2", listener.Events);
		}

		[Fact]
		public void StandaloneModeForwardsTheFlashCompilersProgress()
		{
			Open(TitleSlide);
			var converter = new ZendaVik.PowerFlashPoint.PFPConverterSDK.PFPConverter();
			Assert.NotNull(Convert(converter));
			Assert.DoesNotContain(listener.Events, e => e.StartsWith("slide progress 1 Converting "));

			// Events are cleared so the next check sees only the stand-alone run. Only that run is
			// expected to pass on shape-level progress such as the background shape's.
			listener.Events.Clear();
			converter = new ZendaVik.PowerFlashPoint.PFPConverterSDK.PFPConverter { m_bStandAloneMode = true };
			Assert.NotNull(Convert(converter));
			Assert.Contains("slide progress 1 Converting Shape BkgShpID", listener.Events);
		}

		[Fact]
		public void FailuresComeBackAsZeroWithTheirMessage()
		{
			// A presentation whose only slide is hidden must fail under the default options with
			// this exact message.
			Open(HiddenSlide);
			Assert.Null(Convert());
			Assert.Equal("There is no slide in the presentation.", error);

			Open(TitleSlide);
			// After Register(null), conversion must fail with some message, and the end event must
			// never reach the listener.
			Register(null);
			Assert.Null(Convert());
			Assert.False(string.IsNullOrEmpty(error));
			Assert.DoesNotContain("end", listener.Events);
		}
	}
}
