/*
 * Checks course packaging for learning-management systems, plus the zip and install-path helpers
 * it relies on. Each test instance builds a temporary tree with an empty work folder and a "My
 * Lesson" folder holding Intro.swf and Slides/Slide1.swf. Author configures an LMSCourseAuthor in
 * the order type, destination, main resource, extra resource; CreateCourse then writes the
 * archive. Entries reads an archive back into a name-to-text map, and Manifest loads
 * imsmanifest.xml with its prefixes bound, so assertions can query the package. Every course test
 * also expects the work folder to be empty afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Xunit;
using ZendaVik.PowerFlashPoint.LMSsupport;
using ZendaVik.PowerFlashPoint.ProductManagement;
using ZendaVik.PowerFlashPoint.Zipper;

namespace PowerFlashPoint.Tests
{
	public class CoursePackagingTests : IDisposable
	{
		/// <summary>
		/// GUID-named so parallel or repeated test instances never share files. Dispose deletes the
		/// whole tree.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "pfp-course-" + Guid.NewGuid().ToString("N"));
		readonly string work, content;

		public CoursePackagingTests()
		{
			work = Directory.CreateDirectory(Path.Combine(dir, "work")).FullName;
			content = Directory.CreateDirectory(Path.Combine(dir, "My Lesson")).FullName;
			// Plain text rather than a real movie; later assertions read it back through the
			// archive to check which source file was packed.
			File.WriteAllText(Path.Combine(content, "Intro.swf"), "FWS movie");
			Directory.CreateDirectory(Path.Combine(content, "Slides"));
			File.WriteAllText(Path.Combine(content, "Slides", "Slide1.swf"), "slide");
		}

		public void Dispose() { Directory.Delete(dir, true); }

		LMSCourseAuthor Author(string type, string maxTime)
		{
			// MaxTimeAllowed is free text. Tests pass 1:30:00, 45:10, 0:00:00 and 0 to show how
			// each course type formats or drops it.
			var author = new LMSCourseAuthor { CourseTitle = "Safety", Description = "Fire drill", Keywords = "fire", MaxTimeAllowed = maxTime };
			// SetCourseType returns false for any name it does not know, so a typo stops the test
			// here instead of producing an odd package.
			Assert.True(author.SetCourseType(type));
			author.SetDestinationPath(work);
			// An empty target keeps the main file at the archive root under its own name.
			author.SetMainResourse(Path.Combine(content, "Intro.swf"), "");
			// The target is given with a backslash; the archive entry and manifest href come out
			// as Slides/Slide1.swf.
			author.AddCourseResource(Path.Combine(content, "Slides", "Slide1.swf"), "Slides\\Slide1.swf");
			return author;
		}

		static Dictionary<string, string> Entries(string zip, string password = null)
		{
			var result = new Dictionary<string, string>();
			using (var file = new ZipFile(zip))
			{
				// With a null password only unencrypted entries can be read; on a protected
				// archive, opening an entry throws ZipException, which one test relies on.
				file.Password = password;
				foreach (ZipEntry e in file)
					result[e.Name] = e.IsDirectory ? null : new StreamReader(file.GetInputStream(e)).ReadToEnd();
			}
			return result;
		}

		static XmlDocument Manifest(Dictionary<string, string> entries, out XmlNamespaceManager ns)
		{
			var doc = new XmlDocument();
			doc.LoadXml(entries["imsmanifest.xml"]);
			ns = new XmlNamespaceManager(doc.NameTable);
			// XPath has no default namespace, so the manifest's own namespace is bound to m.
			ns.AddNamespace("m", doc.DocumentElement.NamespaceURI);
			foreach (var p in new[] { "lom", "adlcp", "imsss" })
				ns.AddNamespace(p, doc.DocumentElement.GetAttribute("xmlns:" + p));
			return doc;
		}

		/// <summary>
		/// Lists the file hrefs of all resources in document order, so tests can check the order as
		/// well as the names.
		/// </summary>
		static string[] Files(XmlDocument doc, XmlNamespaceManager ns) =>
			doc.SelectNodes("//m:resource/m:file/@href", ns).Cast<XmlNode>().Select(n => n.Value).ToArray();

		[Fact]
		public void Scorm12CourseHoldsSchemasManifestAndContent()
		{
			string zip = Path.Combine(dir, "course.zip");
			// 1:30:00 is expected back zero-padded as 01:30:00 in adlcp:maxtimeallowed.
			Assert.True(Author("SCORM 1.2", "1:30:00").CreateCourse(zip));

			var entries = Entries(zip);
			// Ordinal sorting puts capitals first, which is why APIWrapper.js, Intro.swf and
			// Slides/Slide1.swf come before the lowercase schema files.
			Assert.Equal(new[] { "APIWrapper.js", "Intro.swf", "Slides/Slide1.swf", "adlcp_rootv1p2.xsd", "ims_xml.xsd", "imscp_rootv1p1p2.xsd", "imsmanifest.xml", "imsmd_rootv1p2p1.xsd" },
				entries.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
			Assert.Contains("LMSInitialize", entries["APIWrapper.js"]);
			var doc = Manifest(entries, out var ns);
			Assert.Equal("1.2", doc.SelectSingleNode("//m:schemaversion", ns).InnerText);
			Assert.Equal("Safety", doc.SelectSingleNode("//lom:title/lom:langstring", ns).InnerText);
			Assert.Equal("Fire drill", doc.SelectSingleNode("//lom:description/lom:langstring", ns).InnerText);
			// The item title is the main resource's file name without its extension.
			Assert.Equal("Intro", doc.SelectSingleNode("//m:item/m:title", ns).InnerText);
			Assert.Equal("01:30:00", doc.SelectSingleNode("//adlcp:maxtimeallowed", ns).InnerText);
			Assert.Equal("Intro.swf", doc.SelectSingleNode("//m:resource/@href", ns).Value);
			// Main resource first, then added resources, then the API wrapper the package
			// supplies.
			Assert.Equal(new[] { "Intro.swf", "Slides/Slide1.swf", "APIWrapper.js" }, Files(doc, ns));
			Assert.Empty(Directory.GetFileSystemEntries(work));
		}

		[Theory]
		[InlineData("SCORM 2004 [ 2nd Edition ]", "CAM 1.3")]
		[InlineData("SCORM 2004 [ 4th Edition ]", "2004 4th Edition")]
		public void Scorm2004CourseHoldsSchemaFoldersAndSequencing(string type, string schemaVersion)
		{
			string zip = Path.Combine(dir, "course.zip");
			// 45:10 is read as minutes and seconds and must become the duration PT0H45M10S.
			Assert.True(Author(type, "45:10").CreateCourse(zip));

			var entries = Entries(zip);
			// The 2004 editions bring many schema files in common, extend, unique and vocab
			// folders; the total of 38 covers those plus content, wrapper and manifest.
			Assert.Equal(38, entries.Count);
			foreach (var name in new[] { "common/anyElement.xsd", "extend/strict.xsd", "unique/loose.xsd", "vocab/strict.xsd", "imsss_v1p0.xsd", "XMLSchema.dtd", "Slides/Slide1.swf" })
				Assert.Contains(name, entries.Keys);
			Assert.Contains("API_1484_11", entries["APIWrapper.js"]);
			var doc = Manifest(entries, out var ns);
			Assert.Equal(schemaVersion, doc.SelectSingleNode("//m:schemaversion", ns).InnerText);
			// 2004 metadata uses lom:string where SCORM 1.2 used lom:langstring.
			Assert.Equal("Safety", doc.SelectSingleNode("//lom:title/lom:string", ns).InnerText);
			Assert.Equal("PT0H45M10S", doc.SelectSingleNode("//imsss:limitConditions/@attemptAbsoluteDurationLimit", ns).Value);
			Assert.Equal(new[] { "Intro.swf", "Slides/Slide1.swf", "APIWrapper.js" }, Files(doc, ns));
			Assert.Empty(Directory.GetFileSystemEntries(work));
		}

		[Fact]
		public void AiccCourseHoldsDescriptorFilesNamedAfterTheArchive()
		{
			var author = Author("AICC [ API Binding]", "2:00:00");
			// Leading and trailing spaces are trimmed and the inner space becomes a dash: " Fire
			// Drill " gives Fire-Drill.
			author.courseID = " Fire Drill ";
			// The descriptor files take the archive's name with spaces turned into underscores:
			// "My Course.zip" gives My_Course.au, .crs, .cst and .des.
			string zip = Path.Combine(dir, "My Course.zip");
			Assert.True(author.CreateCourse(zip));

			var entries = Entries(zip);
			Assert.Equal(new[] { "APIWrapper.js", "Intro.swf", "My_Course.au", "My_Course.crs", "My_Course.cst", "My_Course.des", "Slides/Slide1.swf" },
				entries.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
			Assert.Contains("Course_ID=Fire-Drill", entries["My_Course.crs"]);
			Assert.Contains("Course_Title=Safety", entries["My_Course.crs"]);
			// Lines are split on Environment.NewLine here but on \n for the .des file below; both
			// splits leave the wanted line at the expected index.
			var au = entries["My_Course.au"].Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Contains("\"Max_Time_Allowed\",\"Time_Limit_Action\"", au[0]);
			// The unit row: A001 launching Intro.swf with 2:00:00 padded to 02:00:00 and the
			// time-limit action "continue,no message".
			Assert.StartsWith("\"A001\",\"Presentation\",\"\",\"Intro.swf\",\"02:00:00\",\"continue,no message\"", au[1]);
			Assert.Equal("\"A001\",\"A001_000_PFP_001\",\"Safety\",\"Fire drill\"", entries["My_Course.des"].Split('\n')[1]);
			Assert.Empty(Directory.GetFileSystemEntries(work));
		}

		[Fact]
		public void ZeroMaxTimeWritesNoLimitInScorm12AndAicc()
		{
			string zip = Path.Combine(dir, "c12.zip");
			// A zero duration leaves maxtimeallowed out entirely rather than writing 00:00:00.
			Assert.True(Author("SCORM 1.2", "0:00:00").CreateCourse(zip));
			var doc = Manifest(Entries(zip), out var ns);
			Assert.Null(doc.SelectSingleNode("//adlcp:maxtimeallowed", ns));

			// 0 is the other zero form, for AICC. A blank courseID falls back to C001, and a.zip
			// names the files a.au and a.crs.
			var aicc = Author("AICC [ API Binding]", "0");
			aicc.courseID = "  ";
			string aiccZip = Path.Combine(dir, "a.zip");
			Assert.True(aicc.CreateCourse(aiccZip));
			var entries = Entries(aiccZip);
			Assert.DoesNotContain("Max_Time_Allowed", entries["a.au"]);
			Assert.Contains("Course_ID=C001", entries["a.crs"]);
		}

		[Theory]
		[InlineData("SCORM 1.2")]
		[InlineData("SCORM 2004 [ 3rd Edition ]")]
		public void AMainResourceInAFolderIsLaunchedFromThatFolder(string type)
		{
			var author = new LMSCourseAuthor();
			Assert.True(author.SetCourseType(type));
			author.SetDestinationPath(work);
			// A target inside a folder is packed there and the manifest launches it from
			// pres/Intro.swf.
			author.SetMainResourse(Path.Combine(content, "Intro.swf"), "pres\\Intro.swf");
			string zip = Path.Combine(dir, "c.zip");
			Assert.True(author.CreateCourse(zip));
			var entries = Entries(zip);
			Assert.Contains("pres/Intro.swf", entries.Keys);
			Assert.Equal("pres/Intro.swf", Manifest(entries, out var ns).SelectSingleNode("//m:resource/@href", ns).Value);
		}

		[Fact]
		public void UnsupportedCourseTypeIsRefusedAndWritesNothing()
		{
			var author = new LMSCourseAuthor();
			// Names must match exactly, edition bracket and case included, so both the bare 2004
			// name and the lowercase 1.2 name are refused.
			Assert.False(author.SetCourseType("SCORM 2004"));
			Assert.False(author.SetCourseType("scorm 1.2"));
			author.SetDestinationPath(work);
			author.SetMainResourse(Path.Combine(content, "Intro.swf"), "");
			string zip = Path.Combine(dir, "none.zip");
			// With no accepted type, CreateCourse fails without creating the archive or leaving
			// anything in work.
			Assert.False(author.CreateCourse(zip));
			Assert.False(File.Exists(zip));
			Assert.Empty(Directory.GetFileSystemEntries(work));
		}

		[Fact]
		public void ZipperDefaultsTargetsAndKeepsTheFirstOfADuplicate()
		{
			string other = Path.Combine(dir, "other.swf");
			File.WriteAllText(other, "other");
			var zipper = new PFPFileZipper();
			// A null target defaults to the file name. The second add reuses Intro.swf and is
			// ignored, so the first file wins; the third add, with an empty target, becomes
			// other.swf.
			zipper.AddFile(Path.Combine(content, "Intro.swf"), null);
			zipper.AddFile(other, "Intro.swf");
			zipper.AddFile(other, "");
			Assert.Equal(2, zipper.GetFileCount());
			Assert.Equal("Intro.swf", zipper.GetTargetPath(0));
			Assert.Equal("other.swf", zipper.GetTargetPath(1));

			string zip = Path.Combine(dir, "z.zip");
			// Zipping with no password empties the list, and the Intro.swf entry holds the first
			// file's text.
			zipper.ZipFiles(zip, null);
			Assert.Equal(0, zipper.GetFileCount());
			Assert.Equal("FWS movie", Entries(zip)["Intro.swf"]);
		}

		[Fact]
		public void ZipperAddsFoldersRecursivelyWithOrWithoutTheRootAndKeepsEmptyFolders()
		{
			Directory.CreateDirectory(Path.Combine(content, "Empty"));
			var zipper = new PFPFileZipper();
			// true puts every path under the root folder's own name, and the empty folder survives
			// as the directory entry "My Lesson/Empty/".
			zipper.AddFromFolderRecursive(content, true);
			string withRoot = Path.Combine(dir, "root.zip");
			zipper.ZipFiles(withRoot, "");
			Assert.Equal(new[] { "My Lesson/Empty/", "My Lesson/Intro.swf", "My Lesson/Slides/Slide1.swf" },
				Entries(withRoot).Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
			Assert.Null(Entries(withRoot)["My Lesson/Empty/"]);

			// The previous ZipFiles emptied the list, so this archive holds only the files added
			// here, without the root name.
			zipper.AddFromFolderRecursive(content, false);
			string withoutRoot = Path.Combine(dir, "plain.zip");
			zipper.ZipFiles(withoutRoot, "secret");
			// With a password set, reading entries without it must fail.
			Assert.Throws<ZipException>(() => Entries(withoutRoot));
			Assert.Equal(new[] { "Empty/", "Intro.swf", "Slides/Slide1.swf" },
				Entries(withoutRoot, "secret").Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
		}

		[Fact]
		public void InstallPathComesFromTheRegistryWithATrailingBackslash()
		{
			// Keeps the existing registration and puts it back in finally, so the conversion
			// tests' registered install folder survives this test.
			using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\ZendaVik\\PowerFlashPoint"))
			{
				object before = key.GetValue("InstallFolder");
				try
				{
					key.SetValue("InstallFolder", "C:\\Apps\\PFP");
					string folder = "unchanged";
					// A missing trailing backslash is added, and one already present is not
					// doubled.
					Common.GetPowerFlashPointInstallPath(ref folder);
					Assert.Equal("C:\\Apps\\PFP\\", folder);
					key.SetValue("InstallFolder", "C:\\Apps\\PFP\\");
					Common.GetPowerFlashPointInstallPath(ref folder);
					Assert.Equal("C:\\Apps\\PFP\\", folder);
				}
				finally
				{
					if (before == null) key.DeleteValue("InstallFolder"); else key.SetValue("InstallFolder", before);
				}
			}
		}

		[Fact]
		public void DeleteAllFilesInThisFolderLeavesSubfolders()
		{
			// Only files directly in the folder are removed; files in subfolders such as Slides
			// stay.
			Common.DeleteAllFilesInThisFolder(content);
			Assert.Empty(Directory.GetFiles(content));
			Assert.True(File.Exists(Path.Combine(content, "Slides", "Slide1.swf")));
		}
	}
}
