/*
 * Provides one console tab. The constructor stores the size and services, builds a UserControl1 at
 * that size and exposes it through TabControl, while the other members supply the label, an icon,
 * help and a settings Guid. Exceptions are shown in message boxes rather than rethrown, so a
 * failed constructor leaves TabControl null.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Zalvodor
{
	public class HomeServerTabExtender : Microsoft.HomeServer.Extensibility.IConsoleTab
	{
		int width;
		int height;
		Microsoft.HomeServer.Extensibility.IConsoleServices services;
		Control tabControl;

		public HomeServerTabExtender(int width, int height, Microsoft.HomeServer.Extensibility.IConsoleServices consoleServices)
		{
			try
			{
				this.width = width;
				this.height = height;
				this.services = consoleServices;
				VALVANIA.HomeServer.UserControl1 userControl = new VALVANIA.HomeServer.UserControl1();
				userControl.m_height = height;
				userControl.m_width = width;
				this.tabControl = userControl;
				// The designer size is 698x496, so the host's dimensions are applied here.
				this.tabControl.Width = width;
				this.tabControl.Height = height;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				if (ex.InnerException != null)
					MessageBox.Show(ex.InnerException.StackTrace);
			}
		}
		public string TabText
		{
			get { return "Diskeeper"; }
		}
		public System.Drawing.Bitmap TabImage
		{
			get
			{
				System.Drawing.Bitmap bitmap = null;
				try
				{
					// If this manifest name does not match, the stream is null and the Icon
					// constructor throws, landing in the catch.
					using (System.IO.Stream imageStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HomeServerConsoleTab.Zalvodor.Resources.Icon1.ico"))
					using (System.Drawing.Icon imageIcon = new System.Drawing.Icon(imageStream))
						bitmap = imageIcon.ToBitmap();
				}
				catch (Exception ex)
				{
					MessageBox.Show("Exception");
					MessageBox.Show(ex.StackTrace);
					MessageBox.Show(ex.Message);
					if (ex.InnerException != null)
						MessageBox.Show(ex.InnerException.StackTrace);
				}
				// The result is null after any failure.
				return bitmap;
			}
		}
		public Control TabControl
		{
			get { return this.tabControl; }
		}

		public bool GetHelp()
		{
			Help.ShowHelp(this.tabControl, "Diskeeper.chm");
			// The result is true whether or not the help file opened.
			return true;
		}

		public Guid SettingsGuid
		{
			get { return Guid.Empty; }
		}
	}
}
