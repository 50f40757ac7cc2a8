// Stands in for PowerPoint 2007 and its ATL automation server (ATL_PPTXAutomation.dll). Its
// objects serve the same presentations as the ATL_PPTAutomation stand-in; only what the SDK calls
// is here, and the PowerPoint 2007 conversion path itself is completed later.

namespace ATL_PPTXAutomation
{
    public interface Common
    {
        void StartAutomation();
        void SaveCopyAsPPTX(string bstrFilePath_in);
    }

    public class CommonClass : ATL_PPTAutomation.AutomationObject, Common
    {
        /// <summary>
        /// Saves a copy of the presentation under the name given. The copy is the presentation file
        /// itself, not a zip package: this assembly references no zip library.
        /// </summary>
        public void SaveCopyAsPPTX(string bstrFilePath_in)
        {
            Pres.Document.Save(ATL_PPTAutomation.Presentation.Local(bstrFilePath_in));
        }
    }

    public interface SlideMgmt
    {
        void StartAutomation();
        short CurrentSlide { set; }
        int CustomLayoutIndex { get; }
    }

    public class SlideMgmtClass : ATL_PPTAutomation.SlideMgmtClass, SlideMgmt
    {
        public int CustomLayoutIndex => ATL_PPTAutomation.Presentation.Int(Slide, "CustomLayoutIndex", 1);
    }

    public class ShapeMgmtClass : ATL_PPTAutomation.ShapeMgmtClass
    {
        /// <summary>1 for WordArt (shape type 15, msoTextEffect), else 0.</summary>
        public int IsWordArt => ShapeType == "15" ? 1 : 0;
    }
}
