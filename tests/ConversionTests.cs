/*
 * Runs whole-presentation conversions end to end. Each test writes slide XML into its own
 * temporary folder, opens it in the host automation layer, converts it with the registered install
 * folder and the shipped settings, then inspects the files left under the fixed Temp path and the
 * events a RecordingListener collected. ConversionTestBase fixes the setup order: folder, registry
 * value, then settings. Dispose closes every open presentation and re-registers the folder before
 * deleting it. Every conversion writes its intermediate files to the same Temp path, so each test
 * reads them right after its own conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ATL_PPTAutomation;
using Microsoft.Win32;
using PowerFlashPoint.Example;
using Xunit;
using ZendaVik.PowerFlashPoint.PFPConverterSDK;
using ZendaVik.PowerFlashPoint.PowerPointToXMLConverter;
using ZendaVik.Utils.SWFScoutSupporter;

namespace PowerFlashPoint.Tests
{
	/// <summary>Records the SDK's events as text, in order.</summary>
	public class RecordingListener : IPFPConverterSDKEvents
	{
		/// <summary>
		/// Filled in the order the converter raises its callbacks. Tests compare entries by
		/// position and by exact text, so the format of each entry is part of what they assert.
		/// </summary>
		public readonly List<string> Events = new List<string>();
		public void OnInitConversion() { Events.Add("init"); }
		public void OnConversionStart(int totalNoOfSlides) { Events.Add("start " + totalNoOfSlides); }
		public void OnConversionProgress(string sMessage, int iCurrentSlide) { Events.Add("progress " + iCurrentSlide + " " + sMessage); }
		public void OnConversionEnd() { Events.Add("end"); }
		public void OnSlideConversionStart(int iTotalNoOfItems) { Events.Add("slide start " + iTotalNoOfItems); }
		public void OnSlideConversionProgress(string sMessage, int itemIndex) { Events.Add("slide progress " + itemIndex + " " + sMessage); }
		public void OnSlideConversionEnd() { Events.Add("slide end"); }
	}

	/// <summary>
	/// Converts presentations written for the PowerPoint host stand-in, the way the example does: the
	/// install folder registered, settings read through SettingsDoc from the shipped settings file.
	/// </summary>
	public abstract class ConversionTestBase : IDisposable
	{
		/// <summary>
		/// The SDK folder beside the test binaries. Templates, support files and settings.xml are
		/// all read from here, and it is the value written to the registry.
		/// </summary>
		protected static readonly string InstallFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerFlashPointSDK");
		/// <summary>
		/// One fixed folder for every test. The converter's working and output files land here and
		/// are overwritten by the next conversion, so checks must follow the conversion that
		/// produced them.
		/// </summary>
		protected static readonly string Temp = Path.Combine(Path.GetTempPath(), "PowerFlashPoint");
		/// <summary>
		/// A new GUID folder per test instance, so presentation files and Talk.swf output from
		/// different tests never share a path.
		/// </summary>
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "pfp-test-" + Guid.NewGuid().ToString("N"));
		protected readonly SettingsFromFile settings = new SettingsFromFile();
		protected readonly RecordingListener listener = new RecordingListener();
		/// <summary>
		/// Filled only when Convert fails, from GetLastErrorMessage. Tests pass it as the assertion
		/// message so a failed conversion explains itself.
		/// </summary>
		protected string error;

		protected ConversionTestBase()
		{
			// Open writes into this folder, so it must exist first. The install folder must be
			// registered before the settings load and before any converter looks it up.
			Directory.CreateDirectory(dir);
			Register(InstallFolder);
			settings.Settings.LoadSettingsDoc(Path.Combine(InstallFolder, "SupportFiles", "settings.xml"));
		}

		public void Dispose()
		{
			// Always closes the presentation at index 1 until the list is empty. The next test's
			// Open then leaves only its own presentation for the converter to find.
			while (PowerPointApplication.Presentations.Count > 0)
				PowerPointApplication.Close(1);
			// Restores the registration in case a test replaced or removed the value.
			Register(InstallFolder);
			Directory.Delete(dir, true);
		}

		protected static void Register(string installFolder)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Program.InstallKey))
			{
				// A null folder removes the value. Passing false makes a missing value no error.
				if (installFolder == null) key.DeleteValue("InstallFolder", false);
				else key.SetValue("InstallFolder", installFolder);
			}
		}

		/// <summary>Writes a presentation file with these slides and opens it in the host.</summary>
		protected string Open(string slides, string name = "Talk")
		{
			string path = Path.Combine(dir, name + ".xml");
			// The 720 by 540 slide size is what the first test later expects as the presentation
			// movie's bounds.
			File.WriteAllText(path, "<Presentation SlideWidth=\"720\" SlideHeight=\"540\">" + slides + "</Presentation>");
			// The newly opened presentation becomes the active one, which is what the converter
			// converts unless a presentation index has been set.
			PowerPointApplication.Open(path);
			return path;
		}

		/// <summary>
		/// Title slide: a placeholder whose text holds a double space (collapsed in the outline),
		/// notes, a Fade transition, and a rectangle filled #C00000, that is RGB 192,0,0, which is
		/// sampled from its rendered PNG.
		/// </summary>
		protected const string TitleSlide = "<Slide SlideTransitionName=\"Fade\" SlideNotes=\"Say hello\" BackgroundColor=\"#336699\">" +
			"<Shape ID=\"2\" ShapeType=\"14\" Left=\"36\" Top=\"40\" Width=\"648\" Height=\"90\"><Paragraph FontSize=\"40\">Welcome  all</Paragraph></Shape>" +
			"<Shape ID=\"3\" ShapeType=\"1\" Left=\"100\" Top=\"300\" Width=\"200\" Height=\"80\" FillVisible=\"1\" ForeColor=\"#C00000\"/></Slide>";
		protected const string HiddenSlide = "<Slide IsHidden=\"1\" SlideNotes=\"Hidden\"><Shape ID=\"2\" ShapeType=\"17\" Left=\"10\" Top=\"10\" Width=\"100\" Height=\"30\"><Paragraph>Secret</Paragraph></Shape></Slide>";
		/// <summary>
		/// Its hyperlink targets the title slide, so slide 2's XML is expected to contain
		/// gotoAndStop(1), a jump back to the first frame.
		/// </summary>
		protected const string LastSlide = "<Slide SlideTransitionName=\"Wipe Right\" AutomaticAdvanceTime=\"4\"><Shape ID=\"5\" ShapeType=\"1\" Left=\"360\" Top=\"300\" Width=\"240\" Height=\"80\" FillVisible=\"1\" ForeColor=\"#4472C4\" ShapeHyperLinkSubAddress=\"256,1,Welcome\"><Paragraph>Back</Paragraph></Shape></Slide>";

		/// <summary>Converts the chosen presentation to dir/Talk.swf; returns the output folder, or null with error set.</summary>
		protected string Convert(PFPConverter converter = null)
		{
			// A caller may pass a converter already set up, for example with a presentation index.
			// Settings and the listener are attached either way.
			converter = converter ?? new PFPConverter();
			converter.SetSettings(settings);
			converter.AddEventListner(listener);
			string output = Path.Combine(dir, "Talk.swf");
			// A result of 1 means success. The output path goes in by ref, so the folder returned
			// is rebuilt from dir as a Talk folder beside the requested Talk.swf rather than read
			// back from output.
			if (Program.ConvertShowingNotices(converter, ref output, 100) == 1)
				return Path.Combine(dir, "Talk");
			converter.GetLastErrorMessage(ref error);
			return null;
		}

		protected static XmlDocument Xml(string path)
		{
			var doc = new XmlDocument();
			doc.Load(path);
			return doc;
		}

		protected static string TempFile(string relative) => Path.Combine(Temp, relative);
	}

	public class ConversionTests : ConversionTestBase
	{
		[Fact]
		public void ConvertsThePresentationIntoAFlashPackage()
		{
			// Three slides with the middle one hidden. The settings leave hidden slides out, as
			// SettingsDocReadsAndSavesSettings checks.
			Open(TitleSlide + HiddenSlide + LastSlide);
			string output = Convert();

			Assert.NotNull(output);
			SWFInfo player = SWFScoutLibSupporter.GetSWFInfo(Path.Combine(output, "Talk.swf"));
			// The player movie is 785 wide, 65 more than the 720-wide presentation movie it hosts.
			Assert.Equal(785, player.XMax - player.XMin);
			SWFInfo presentation = SWFScoutLibSupporter.GetSWFInfo(Path.Combine(output, "Pres.swf"));
			Assert.Equal(720, presentation.XMax - presentation.XMin);
			Assert.Equal(540, presentation.YMax - presentation.YMin);

			// The hidden slide is left out: two slide movies, numbered by position.
			Assert.True(File.Exists(TempFile("Output/Slides/Slide2.swf")));
			// The font movie the slides share is written where they read it.
			Assert.True(File.Exists(TempFile("Temp/font.swf")));
			// With slide 2 skipped, the third slide is written as Slide2.swf, so no Slide3.swf may
			// exist.
			Assert.False(File.Exists(TempFile("Output/Slides/Slide3.swf")));
			string slide1 = File.ReadAllText(TempFile("Temp/Slides/Slide1.xml"));
			Assert.Contains("BkgShpID", slide1);
			Assert.Contains("sld1shp2para1sprt", slide1);
			Assert.Contains("FreeLogoID", slide1);
			Assert.Contains("slide1_shp3.png", slide1);
			// The centre pixel of the rendered rectangle must match the #C00000 fill exactly.
			using (var shape = new Bitmap(TempFile("PPTtoXML/slide1_shp3.png")))
				Assert.Equal(Color.FromArgb(192, 0, 0).ToArgb(), shape.GetPixel(shape.Width / 2, shape.Height / 2).ToArgb());
			Assert.Contains("_global.PFPPres.gotoAndStop(1)", File.ReadAllText(TempFile("Temp/Slides/Slide2.xml")));

			// One entry per slide, the hidden one included: the title text with its double space
			// collapsed and a trailing space, empty for the hidden slide, and the fixed text shown
			// for the last.
			var list = Xml(TempFile("Temp/SlideListInfo.xml")).SelectNodes("//Slide/@Text").Cast<XmlNode>().Select(n => n.Value).ToArray();
			// The outline holds the placeholders' text, whitespace runs collapsed to one space.
			Assert.Equal(new[] { "Welcome all ", "", "Demo Version" }, list);
			var notes = Xml(TempFile("Temp/SlideNotes.xml")).SelectNodes("//Note").Cast<XmlElement>().ToArray();
			// Notes for slides 1 and 3 only. The hidden slide's "Hidden" note is dropped, and the
			// numbers keep the original slide positions.
			Assert.Equal(new[] { "1", "3" }, notes.Select(n => n.GetAttribute("SlideIndex")));
			Assert.Equal("Say hello", notes[0].InnerText);
			var transitions = Xml(TempFile("Temp/TransInfo.xml")).SelectNodes("//Transition/@EffectName").Cast<XmlNode>().Select(n => n.Value);
			Assert.Equal(new[] { "Fade", "Wipe Right" }, transitions);
			Assert.True(File.Exists(TempFile("Output/ThumbnailButtonStrip.swf")));
			Assert.True(File.Exists(TempFile("Output/SlideListButtonStrip.swf")));

			// The first event is a progress message for slide 0, and two slide-end events match
			// the two slides actually converted.
			Assert.Equal("progress 0 Retrieving presentation information, please wait...", listener.Events[0]);
			Assert.Equal(2, listener.Events.Count(e => e == "slide end"));
			Assert.Equal("end", listener.Events.Last());
			Assert.Equal(0, Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZendaVik", "presIndex", -1));
		}

		[Fact]
		public void ConvertActivePresentationReportsTheSlideCountToEveryListener()
		{
			Open(TitleSlide + HiddenSlide + LastSlide);
			var converter = new PFPConverter();
			var second = new RecordingListener();
			converter.AddEventListner(listener);
			converter.AddEventListner(second);

			// This call returns false, yet each listener still receives start with a count of 3,
			// the hidden slide included.
			Assert.False(converter.ConvertActivePresentation());
			Assert.Equal(new[] { "start 3" }, listener.Events);
			Assert.Equal(new[] { "start 3" }, second.Events);
		}

		[Fact]
		public void PresentationIndexPicksWhichOpenPresentationConverts()
		{
			Open(TitleSlide, "First");
			Open(TitleSlide + LastSlide, "Second");
			var converter = new PFPConverter();
			// Index 1 picks the first opened presentation, First, although Second was opened last
			// and is active.
			converter.OnSetPresentationIndex(1);

			Assert.NotNull(Convert(converter));
			// First has a single slide, so no Slide2.swf.
			Assert.False(File.Exists(TempFile("Output/Slides/Slide2.swf")));
			Assert.Contains("First", File.ReadAllText(TempFile("Temp/PlayerXML.xml")));

			// The index is reset after every conversion: the active presentation converts next.
			Assert.NotNull(Convert());
			Assert.True(File.Exists(TempFile("Output/Slides/Slide2.swf")));
		}

		[Fact]
		public void SettingsDocReadsAndSavesSettings()
		{
			SettingsDoc doc = settings.Settings;
			// Defaults from the shipped settings.xml loaded in the base constructor.
			Assert.Equal("80", doc.GetJpegQuality());
			Assert.False(doc.GetIncludeHiddenSlides());
			Assert.Equal(Color.FromArgb(255, 255, 255), doc.GetBackColor());
			doc.SetJpegQuality("55");
			doc.SetPlayerSkin("Blue");
			// The test reads the saved settings from the user's application-data folder, not from
			// the shipped file it loaded.
			doc.SaveSettings();

			var reread = new SettingsDoc();
			string saved = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\PowerFlashPoint\settings.xml";
			try
			{
				reread.LoadSettingsDoc(saved);
				Assert.Equal("55", reread.GetJpegQuality());
				Assert.Equal("Blue", reread.GetPlayerSkin());
				// Reverting to defaults restores a quality of 80 even after the saved 55 was
				// loaded.
				reread.OperateOnDefaultSettings();
				Assert.Equal("80", reread.GetJpegQuality());
			}
			finally
			{
				// Removes the saved file so later runs start from the shipped defaults.
				File.Delete(saved);
			}
		}
	}
}
