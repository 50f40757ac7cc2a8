using System.Windows.Forms;

namespace ZendaVik.Utils.ClipboardManager
{
    /// <summary>
    /// Clipboard access used while exporting shapes.
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// Removes everything from the clipboard. A failure of the clipboard call (for example
        /// when no clipboard is available) is thrown to the caller.
        /// </summary>
        public static void EmptyClipboard()
        {
            Clipboard.Clear();
        }
    }
}
