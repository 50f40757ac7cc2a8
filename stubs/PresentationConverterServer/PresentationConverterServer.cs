// Stand-in for the PowerFlashPoint converter COM server (coclass PresentationConverter, CLSID
// F3DCF659-BBF7-49DB-A7EB-6FB969DD2DD0), outside these sources. There is no COM here to create it, so a
// client creates this object in place of PresentationConverterClass and joins the interop's event provider
// to it. It opens the presentation in the PowerPoint stand-in, converts it with the SDK's PFPConverter, and
// raises the SDK's events as _IPresentationConverterEvents on the sinks advised at its connection point.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ATL_PPTAutomation;
using PowerFlashPoint.Example;
using ZendaVik.PowerFlashPoint.PFPConverterSDK;

namespace PowerFlashPoint
{
	/// <summary>
	/// The converter object: IPresentationConverter, and, as an ATL object is, its own connection point
	/// container with the one connection point for _IPresentationConverterEvents.
	/// </summary>
	public class PresentationConverterServer : IPresentationConverter, IConnectionPointContainer, IConnectionPoint, IPFPConverterSDKEvents
	{
		// CONNECT_E_NOCONNECTION: no connection point for that IID, or no connection with that cookie.
		const int NoConnection = unchecked((int)0x80040200);

		readonly Dictionary<int, _IPresentationConverterEvents> sinks = new Dictionary<int, _IPresentationConverterEvents>();
		int lastCookie;
		Presentation presentation;

		/// <summary>The open presentation's 1-based index among PowerPoint's, as the SDK's presIndex.</summary>
		int Index
		{
			get { return PowerPointApplication.Presentations.IndexOf(presentation) + 1; }
		}

		public void OpenPresentation(string FileName)
		{
			PowerPointApplication.Open(FileName);
			presentation = PowerPointApplication.ActivePresentation;
		}

		public void ClosePresentation()
		{
			PowerPointApplication.Close(Index);
			presentation = null;
		}

		/// <summary>
		/// Converts the open presentation with the settings file shipped in the install folder. The start
		/// event (slide count) comes from ConvertActivePresentation, the others from ConvertPresentation,
		/// which ends with the SDK's modal trial notice. A failed conversion is an error with the SDK's message.
		/// </summary>
		public void Convert(string OutputFileName)
		{
			string installFolder = null;
			PFPConverter.GetInstallFolder(ref installFolder);
			var settings = new SettingsFromFile();
			settings.Settings.LoadSettingsDoc(installFolder + @"SupportFiles\settings.xml");
			var converter = new PFPConverter();
			converter.SetSettings(settings);
			converter.AddEventListner(this);
			converter.OnSetPresentationIndex(Index);
			converter.ConvertActivePresentation();
			if (converter.ConvertPresentation(ref OutputFileName) == 0)
			{
				string message = "";
				converter.GetLastErrorMessage(ref message);
				throw new COMException(message);
			}
		}

		// The SDK's events, raised on every advised sink (a copy of the list: a handler may unadvise).
		void Raise(Action<_IPresentationConverterEvents> call)
		{
			foreach (_IPresentationConverterEvents sink in new List<_IPresentationConverterEvents>(sinks.Values))
				call(sink);
		}

		void IPFPConverterSDKEvents.OnInitConversion() { }
		void IPFPConverterSDKEvents.OnConversionStart(int totalNoOfSlides) { Raise(sink => sink.OnConversionStart(totalNoOfSlides)); }
		void IPFPConverterSDKEvents.OnConversionProgress(string sMessage, int iCurrentSlide) { Raise(sink => sink.OnConversionProgress(sMessage, iCurrentSlide)); }
		void IPFPConverterSDKEvents.OnConversionEnd() { Raise(sink => sink.OnConversionEnd()); }
		void IPFPConverterSDKEvents.OnSlideConversionStart(int iTotalNoOfItems) { Raise(sink => sink.OnSlideConversionStart(iTotalNoOfItems)); }
		void IPFPConverterSDKEvents.OnSlideConversionProgress(string sMessage, int itemIndex) { Raise(sink => sink.OnSlideConversionProgress(sMessage, itemIndex)); }
		void IPFPConverterSDKEvents.OnSlideConversionEnd() { Raise(sink => sink.OnSlideConversionEnd()); }

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(_IPresentationConverterEvents).GUID)
				throw new COMException("No connection point for " + riid, NoConnection);
			ppCP = this;
		}

		public void GetConnectionInterface(out Guid pIID) { pIID = typeof(_IPresentationConverterEvents).GUID; }
		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			var sink = (_IPresentationConverterEvents)pUnkSink;
			pdwCookie = ++lastCookie;
			sinks.Add(pdwCookie, sink);
		}

		public void Unadvise(int dwCookie)
		{
			if (!sinks.Remove(dwCookie))
				throw new COMException("No connection with cookie " + dwCookie, NoConnection);
		}

		// Nothing enumerates the connection points or the connections (E_NOTIMPL, as COM allows).
		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
		public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
	}
}
