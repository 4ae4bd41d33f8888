using System.Windows.Forms;

namespace HAUtility.Util
{
    /// <summary>
    /// A message box that stays above every other window.
    /// </summary>
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string message)
        {
            using (Form owner = new Form { TopMost = true, ShowInTaskbar = false })
            {
                return MessageBox.Show(owner, message);
            }
        }
    }
}

namespace HAUtility.Util.LogHelper
{
    /// <summary>
    /// An entry of the client's log.
    /// </summary>
    public class LogItem
    {
    }
}
