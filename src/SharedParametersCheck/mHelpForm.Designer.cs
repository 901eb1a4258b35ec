namespace SharedParametersCheck
{
    partial class mHelpForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mHelpForm));
            this.mRichTextBox = new System.Windows.Forms.RichTextBox();
            this.mLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // mRichTextBox
            // 
            this.mRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRichTextBox.Location = new System.Drawing.Point(12, 12);
            this.mRichTextBox.Name = "mRichTextBox";
            this.mRichTextBox.Size = new System.Drawing.Size(776, 520);
            this.mRichTextBox.TabIndex = 0;
            this.mRichTextBox.Text = "";
            this.mRichTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.mRichTextBox_LinkClicked);
            // 
            // mLinkLabel
            // 
            this.mLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLinkLabel.AutoSize = true;
            this.mLinkLabel.Location = new System.Drawing.Point(11, 546);
            this.mLinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mLinkLabel.Name = "mLinkLabel";
            this.mLinkLabel.Size = new System.Drawing.Size(113, 13);
            this.mLinkLabel.TabIndex = 13;
            this.mLinkLabel.TabStop = true;
            this.mLinkLabel.Text = "www.alvivex.com";
            this.mLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkLabel_LinkClicked);
            // 
            // mHelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 568);
            this.Controls.Add(this.mLinkLabel);
            this.Controls.Add(this.mRichTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mHelpForm";
            this.Text = "Help";
            this.Load += new System.EventHandler(this.Help_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox mRichTextBox;
        public System.Windows.Forms.LinkLabel mLinkLabel;
    }
}
