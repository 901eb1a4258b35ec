using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AlviVex
{
    /// <summary>
    /// The About box of the AEC BIM Tools panel: the calling add-in's name and version, and an OK
    /// button that closes it.
    /// </summary>
    public class AboutForm : Form
    {
        Label mInfoLabel;
        Button mOkButton;

        public AboutForm()
        {
            AssemblyName addIn = Assembly.GetCallingAssembly().GetName();

            mInfoLabel = new Label();
            mInfoLabel.Location = new Point(12, 12);
            mInfoLabel.Size = new Size(300, 60);
            mInfoLabel.Text = string.Format("AEC BIM Tools\n{0} {1}\nwww.alvivex.com", addIn.Name, addIn.Version);

            mOkButton = new Button();
            mOkButton.Location = new Point(237, 80);
            mOkButton.Size = new Size(75, 23);
            mOkButton.Text = "OK";
            mOkButton.DialogResult = DialogResult.OK;

            this.Text = "About";
            this.ClientSize = new Size(324, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = mOkButton;
            this.Controls.Add(mInfoLabel);
            this.Controls.Add(mOkButton);
        }
    }
}
