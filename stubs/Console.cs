// Stand-in for the home server console, the host program: it loads the add-in tabs beside itself and shows
// them, with a Help button, and does nothing else the console does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;

namespace HomeServerConsole
{
	public class ConsoleServices : IConsoleServices
	{
	}

	public class ConsoleForm : Form
	{
		TabControl tabs = new TabControl();

		public ConsoleForm()
		{
			this.Text = "Home Server Console";
			this.ClientSize = new Size(1000, 620);
			Button help = new Button();
			help.Text = "Help";
			help.Dock = DockStyle.Bottom;
			help.Click += delegate { ((IConsoleTab)tabs.SelectedTab.Tag).GetHelp(); };
			tabs.Dock = DockStyle.Fill;
			tabs.ImageList = new ImageList();
			this.Controls.Add(tabs);
			this.Controls.Add(help);
			this.PerformLayout();
			Size area = tabs.DisplayRectangle.Size;
			foreach (IConsoleTab tab in LoadTabs(AppDomain.CurrentDomain.BaseDirectory, area.Width, area.Height))
			{
				TabPage page = new TabPage(tab.TabText);
				page.Tag = tab;
				Bitmap image = tab.TabImage;
				if (image != null)
				{
					tabs.ImageList.Images.Add(image);
					page.ImageIndex = tabs.ImageList.Images.Count - 1;
				}
				if (tab.TabControl != null)
					page.Controls.Add(tab.TabControl);
				tabs.TabPages.Add(page);
			}
		}

		/// <summary>
		/// Creates the HomeServerTabExtender of each HomeServerConsoleTab.Name.dll in the folder.
		/// </summary>
		public static IEnumerable<IConsoleTab> LoadTabs(string folder, int width, int height)
		{
			foreach (string file in Directory.GetFiles(folder, "HomeServerConsoleTab.*.dll"))
			{
				string name = Path.GetFileNameWithoutExtension(file).Substring("HomeServerConsoleTab.".Length);
				Type type = Assembly.LoadFrom(file).GetType("Microsoft.HomeServer.HomeServerConsoleTab." + name + ".HomeServerTabExtender", true);
				yield return (IConsoleTab)Activator.CreateInstance(type, width, height, new ConsoleServices());
			}
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new ConsoleForm());
		}
	}
}
