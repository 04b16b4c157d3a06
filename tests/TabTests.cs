using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Extensibility;
using Xunit;

/// <summary>
/// Deriving from MarshalByRefObject makes CreateInstanceAndUnwrap return a proxy, so Show runs
/// inside the new domain.
/// </summary>
public class TabTests : MarshalByRefObject
{
	static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;

	static IConsoleTab CreateTab()
	{
		// Single throws unless exactly one HomeServerConsoleTab dll lies beside the tests.
		return ConsoleForm.LoadTabs(folder, 700, 500).Single();
	}

	/// <summary>
	/// Shows a new tab in a form the given number of times; says each time what the header and panel2 show.
	/// </summary>
	public string[] Show(int times)
	{
		string[] shown = new string[times];
		for (int i = 0; i < times; i++)
		{
			Control tab = CreateTab().TabControl;
			using (Form form = new Form())
			{
				form.ClientSize = tab.Size;
				form.Controls.Add(tab);
				form.Show();
				Control header = tab.Controls["panel1"], panel = tab.Controls["panel2"];
				Bitmap strip = new Bitmap(header.Width, header.Height);
				header.DrawToBitmap(strip, header.ClientRectangle);
				Color top = strip.GetPixel(0, 0), bottom = strip.GetPixel(0, header.Height - 1);
				// The header counts as a gradient only when its top-left pixel has more blue than
				// red and is darker than its bottom-left pixel. A child control is marked " fills"
				// when its bounds equal the panel's client rectangle.
				shown[i] = header.GetType().Name + (top.B > top.R && top.GetBrightness() < bottom.GetBrightness() ? " gradient" : "")
					+ string.Concat(panel.Controls.Cast<Control>().Select(c => " " + c.GetType().Name + (c.Bounds == panel.ClientRectangle ? " fills" : "")));
			}
		}
		return shown;
	}

	// UserControl1.bFirstTime is static, so each first load needs an AppDomain of its own.
	static string[] ShowInFreshDomain(int times)
	{
		// Reusing the current setup keeps the same base directory, so LoadTabs finds the add-in
		// there.
		AppDomain domain = AppDomain.CreateDomain("tab", null, AppDomain.CurrentDomain.SetupInformation);
		try
		{
			return ((TabTests)domain.CreateInstanceAndUnwrap(typeof(TabTests).Assembly.FullName, typeof(TabTests).FullName)).Show(times);
		}
		finally
		{
			AppDomain.Unload(domain);
		}
	}

	[Fact]
	public void ConsoleCreatesTheTab()
	{
		IConsoleTab tab = CreateTab();
		Assert.Equal("Diskeeper", tab.TabText);
		Assert.IsType<VALVANIA.HomeServer.UserControl1>(tab.TabControl);
		Assert.Equal(new Size(700, 500), tab.TabControl.Size);
		Assert.Equal(Guid.Empty, tab.SettingsGuid);
	}

	[Fact]
	public void TabImageIsTheEmbeddedIcon()
	{
		Assert.Equal(new Size(32, 32), CreateTab().TabImage.Size);
	}

	[Fact]
	public void FirstPageShowsGradientHeaderAndDefragmentationControl()
	{
		Assert.Equal(new[] { "MyPanel gradient AxDkDfrgCtl fills" }, ShowInFreshDomain(1));
	}

	[Fact]
	public void DefragmentationControlIsRemovedWhenItCannotRun()
	{
		Environment.SetEnvironmentVariable("DFRG_OK_TO_RUN", "0");
		try
		{
			Assert.Equal(new[] { "MyPanel gradient" }, ShowInFreshDomain(1));
		}
		finally
		{
			// Clearing the variable lets the other tests see IsOkToRun as 1.
			Environment.SetEnvironmentVariable("DFRG_OK_TO_RUN", null);
		}
	}

	[Fact]
	public void LaterTabShowsOnlyThePanels()
	{
		// Index 1 is the second tab built in the same domain, after the first load.
		Assert.Equal("MyPanel gradient", ShowInFreshDomain(2)[1]);
	}

	[Fact]
	public void HelpOpensTheHelpFileBesideTheAddIn()
	{
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "true");
		Assert.True(File.Exists(Path.Combine(folder, "Diskeeper.chm")));
		Assert.True(CreateTab().GetHelp());
	}
}
