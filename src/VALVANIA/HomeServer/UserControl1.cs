/*
 * Hosts a grid-dock ActiveX control below a 10-pixel gradient strip. InitializeComponent builds
 * the two docked panels. OnLoad creates the ActiveX control only on the first load in the process,
 * docks it into panel2, and then discards it if IsOkToRun reports 0. The ActiveX field is set only
 * in CreateActiveX.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AxDFRGUILib;
using System.Drawing.Drawing2D;

namespace VALVANIA.HomeServer
{
    /// <summary>
    /// Paints a vertical dark-to-light blue gradient over its whole client area.
    /// </summary>
    class MyPanel : Panel
    {
        public MyPanel()
        {
            // With this style, background erasing happens inside OnPaint instead of on a separate
            // message, which reduces flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.DarkBlue, Color.LightBlue, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
        }
    }
	public class UserControl1 : System.Windows.Forms.UserControl
	{
		private AxDFRGUILib.AxDkDfrgCtl axDkDfrgCtl1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This flag is static and shared by every instance, so any control loaded after the first
		/// never calls CreateActiveX and leaves axDkDfrgCtl1 null.
		/// </summary>
		private static bool bFirstTime = true;
		private MyPanel panel1;
		private Panel panel2;
		public int m_width = 982;
		public int m_height = 565;
		public UserControl1()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //ActiveXを初期化するのはOnLoadの中でやった方が安全です。
            //(Control.CreateHandleが完了してからやるべきことなので)
                if (bFirstTime)
                {
                    // The flag is cleared before creation, so the creation is not retried even if
                    // CreateActiveX throws.
                    bFirstTime = false;
                    CreateActiveX();
                    // IsOkToRun is read only after EndInit has run.
                    if (axDkDfrgCtl1.IsOkToRun == 0)
                    {
                        // Diskeeperがインストールされていない、
                        // OSがホームサーバーではない、
                        // etc...
                        // この場合はUIを表示すてもしかたがないので
                        // controlslistからDFRGコントロールを除外
                        this.SuspendLayout();
                        // The control is removed before it is disposed, leaving panel2 empty with
                        // its Desktop background.
                        panel2.Controls.Remove(axDkDfrgCtl1);
                        axDkDfrgCtl1.Dispose();
                        this.ResumeLayout(true);
                    }
                }
        }
        private void CreateActiveX()
        {
            //  AxDkDfrgCtl
            this.axDkDfrgCtl1 = new AxDFRGUILib.AxDkDfrgCtl();
            ((System.ComponentModel.ISupportInitialize)(
                    this.axDkDfrgCtl1)).BeginInit();
            this.SuspendLayout();
            this.axDkDfrgCtl1.Enabled = true;
            this.axDkDfrgCtl1.Location = new System.Drawing.Point(3, 3);
            this.axDkDfrgCtl1.Name = "axDkDfrgCtl1";
            this.axDkDfrgCtl1.Size = new System.Drawing.Size(panel2.Width, panel2.Height);
            this.axDkDfrgCtl1.TabIndex = 3;
            // With Dock set to Fill, layout overrides the Location and Size set above, so the
            // control fills panel2 beneath the strip.
            this.axDkDfrgCtl1.Dock = DockStyle.Fill;

            this.panel2.Controls.Add(this.axDkDfrgCtl1);

            ((System.ComponentModel.ISupportInitialize)(
                        this.axDkDfrgCtl1)).EndInit();

            this.ResumeLayout(true);

        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The ActiveX control is a child of panel2, so base.Dispose disposes it
					// through the Controls collection.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new VALVANIA.HomeServer.MyPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(698, 10);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Desktop;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 486);
            this.panel2.TabIndex = 1;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(698, 496);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
