using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using PowerFlashPoint.Example;
using Xunit;

namespace PowerFlashPoint.Tests
{
	/// <summary>
	/// The client interop's event relay (Interop.PowerFlashPoint) on the stand-in of the converter server: the provider
	/// that ComEventInterface names on _IPresentationConverterEvents_Event, joined to the server object
	/// as the runtime joins it to a COM object.
	/// </summary>
	public class PresentationConverterTests : IDisposable
	{
		const string Slide = "<Slide><Shape ShapeType=\"17\" Left=\"72\" Top=\"180\" Width=\"576\" Height=\"120\"><Paragraph>Text</Paragraph></Shape></Slide>";
		readonly string dir = Path.Combine(Path.GetTempPath(), "pfp-server-" + Guid.NewGuid().ToString("N"));
		readonly PresentationConverterServer server = new PresentationConverterServer();
		readonly _IPresentationConverterEvents_Event events;
		readonly List<string> heard = new List<string>();

		public PresentationConverterTests()
		{
			Directory.CreateDirectory(dir);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Program.InstallKey))
				key.SetValue("InstallFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerFlashPointSDK"));
			File.WriteAllText(Path.Combine(dir, "Two.xml"), "<Presentation>" + Slide + Slide + "</Presentation>");
			server.OpenPresentation(Path.Combine(dir, "Two.xml"));
			var join = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IPresentationConverterEvents_Event), typeof(ComEventInterfaceAttribute));
			events = (_IPresentationConverterEvents_Event)Activator.CreateInstance(join.EventProvider, server);
		}

		public void Dispose()
		{
			server.ClosePresentation();
			Directory.Delete(dir, true);
		}

		/// <summary>Converts, closing the trial notice the conversion ends with.</summary>
		void Convert()
		{
			var timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) => { foreach (Form box in Application.OpenForms) { box.Close(); break; } };
			timer.Start();
			try { server.Convert(Path.Combine(dir, "Two.swf")); }
			finally { timer.Stop(); }
		}

		void Heard(string what)
		{
			if (heard.Count == 0 || heard[heard.Count - 1] != what)
				heard.Add(what);
		}

		[Fact]
		public void HandlersReceiveTheConversionEventsInOrder()
		{
			events.OnConversionStart += count => Heard("start " + count);
			events.OnConversionProgress += (description, slide) => Heard("progress " + slide);
			events.OnSlideConversionStart += items => Heard("slide start " + items);
			events.OnSlideConversionProgress += (description, item) => Heard("slide progress");
			events.OnSlideConversionEnd += () => Heard("slide end");
			events.OnConversionEnd += () => Heard("end");

			Convert();

			// Repeats in a row are heard once; each slide's progress starts before its item count is known.
			Assert.Equal(new[] { "start 2", "progress 0", "progress 1", "slide progress", "slide start 1", "slide progress", "slide end",
				"progress 2", "slide progress", "slide start 1", "slide progress", "slide end", "progress 2", "end" }, heard);
		}

		[Fact]
		public void ARemovedHandlerNoLongerFires()
		{
			_IPresentationConverterEvents_OnConversionEndEventHandler kept = () => heard.Add("kept"), removed = () => heard.Add("removed");
			events.OnConversionEnd += kept;
			events.OnConversionEnd += removed;
			events.OnConversionEnd -= removed;

			Convert();

			Assert.Equal(new[] { "kept" }, heard);
		}

		[Fact]
		public void RemovingTheLastHandlerUnadvisesTheSink()
		{
			_IPresentationConverterEvents_OnConversionEndEventHandler end = () => heard.Add("end");
			events.OnConversionEnd += end;
			Convert();

			// The provider unadvises the sink, then releases the connection point with Marshal.ReleaseComObject,
			// which takes only wrappers of COM objects and refuses the managed stand-in.
			Assert.Throws<ArgumentException>(() => events.OnConversionEnd -= end);
			Convert();

			Assert.Equal(new[] { "end" }, heard);
		}
	}
}
