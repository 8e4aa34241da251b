// Stand-in for the MetroFramework UI library: MetroMessageBox shows a plain Windows Forms MessageBox.
// The window height and the header flag only shape the Metro look, so they are taken and not used.
using System.Windows.Forms;

namespace MetroFramework
{
    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, int height = 0, bool displayHeader = false)
        {
            return MessageBox.Show(owner, message, title, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, bool displayHeader)
        {
            return MessageBox.Show(owner, message, title, buttons, icon);
        }
    }
}
