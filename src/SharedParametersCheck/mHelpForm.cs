/*
 * Code for the help window. On load, it fills the rich text box from an RTF file beside the add-in
 * DLL if that file exists, then centres the window on its parent. Clicking the footer link label,
 * or a link inside the help text, opens the link through the shell.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace SharedParametersCheck
{
    public partial class mHelpForm : Form
    {
        public mHelpForm()
        {
            InitializeComponent();
        }

        private void Help_Load(object sender, EventArgs e)
        {
            String dllFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String helpFilePath = Path.Combine(dllFolder, "Shared Parameter Inspector Help.rtf");
            if (File.Exists(helpFilePath))
            {
                mRichTextBox.LoadFile(helpFilePath);
            }
            this.CenterToParent();
        }

        private void mLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Navigate to a URL.
            System.Diagnostics.Process.Start("https://www.alvivex.com");
        }

        private void mRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // LinkText is the text of the link clicked in the RTF, and UseShellExecute opens it
            // with the system's default handler.
            var url = e.LinkText;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = url,
                UseShellExecute = true
            });
        }
    }
}
