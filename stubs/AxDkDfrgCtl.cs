// Stand-in for the defragmentation ActiveX control's wrapper AxDFRGUILib.AxDkDfrgCtl, which needs the
// defragmenter installed on a Windows home server. A plain control that says what it stands in for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxDFRGUILib
{
	public class AxDkDfrgCtl : Label, ISupportInitialize
	{
		public AxDkDfrgCtl()
		{
			this.Text = "Stand-in for the defragmentation control";
			this.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// 0 where the environment variable DFRG_OK_TO_RUN is "0", else 1.
		/// </summary>
		public int IsOkToRun
		{
			get { return Environment.GetEnvironmentVariable("DFRG_OK_TO_RUN") == "0" ? 0 : 1; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
