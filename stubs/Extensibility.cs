// Stand-in for the home server SDK's Microsoft.HomeServer.Extensibility: only the members the console calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Extensibility
{
	public interface IConsoleTab
	{
		string TabText { get; }
		Bitmap TabImage { get; }
		Control TabControl { get; }
		bool GetHelp();
		Guid SettingsGuid { get; }
	}

	public interface IConsoleServices
	{
	}
}
