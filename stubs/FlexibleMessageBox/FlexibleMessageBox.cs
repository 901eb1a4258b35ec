// Replacement for the FlexibleMessageBox library: shows the message in the Windows Forms message
// box and returns the answer.
using System.Windows.Forms;

namespace JR.Utils.GUI.Forms
{
    public static class FlexibleMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
