/*
 * A fixed dialog whose OK button closes it. Closing also disposes the form, so a new instance is
 * needed to show it again.
 */
using System;
using System.Windows.Forms;

namespace CssSpriteManager
{
	public partial class VersionForm : Form
	{
		public VersionForm()
		{
			InitializeComponent();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void VersionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.Dispose();
		}
	}
}
