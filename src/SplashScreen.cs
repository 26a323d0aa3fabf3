/*
 * Shows a small borderless splash form modally through two static entry points. In automatic mode,
 * the Shown handler waits, fades the form out and closes it. In manual mode, the form stays up
 * until it is clicked, then fades out and closes. The _auto flag, set before ShowDialog, decides
 * which of the two handlers acts.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

namespace KantanEcomapCore
{
	/// <summary>
	/// スプラッシュ表示を行います
	/// </summary>
	/// <list_id>SPLASH-010</list_id>
	internal class SplashScreen : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The mode must be chosen before ShowDialog, because the Shown handler reads it on first
		/// display.
		/// </summary>
		private bool _auto = true;
		private System.Windows.Forms.Label lblCorporate;
		private System.Windows.Forms.Label lblVersionNo;

		/// <summary>
		/// スプラッシュ表示を行います
		/// </summary>
		/// <list_id>SPLASH-020</list_id>
		public static void ShowSplash()
		{
			using (SplashScreen someSplash = new SplashScreen()) someSplash.ShowDialog();
		}

		/// <summary>
		/// スプラッシュ表示を行います(手動式)
		/// </summary>
		/// <list_id>SPLASH-030</list_id>
		public static void ShowSplash2()
		{
			using (SplashScreen someSplash = new SplashScreen())
			{
				someSplash._auto = false;
				someSplash.ShowDialog();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <list_id>SPLASH-040</list_id>
		private SplashScreen()
		{
			//
			// Windows フォーム デザイナ サポートのために必要です。
			//
			InitializeComponent();
			// Replaces the designer's placeholder text.
			this.lblVersionNo.Text = "Version 1.3.2";	//version.No.

		}

		/// <summary>
		/// 表示後、自動でフェードアウトしてスプラッシュ画面を閉じます
		/// </summary>
		/// <list_id>SPLASH-050</list_id>
		private void SplashScreen_Shown(object sender, EventArgs e)
		{
			if (!_auto) return;

			int interval = 50;
			int disappearTime = 300;

			// Runs for about 1.5 seconds in 30 steps of 50 ms (count 0 to 1450). Only steps with
			// count of 1200 or more fade: opacity goes from 1.0 at 1200 down to 50/300, about
			// 0.17, at 1450.
			for (int count = 0; count < disappearTime * 5; count += interval)
			{
				if (disappearTime * 5 - disappearTime <= count)
				{
					this.Opacity = (double)(disappearTime * 5 - count) / (double)disappearTime;
				}
				System.Threading.Thread.Sleep(interval);
				// The loop runs on the UI thread, so this lets the form repaint between sleeps.
				System.Windows.Forms.Application.DoEvents();
			}

			this.Close();

		}

		/// <summary>
		/// マウスクリックでスプラッシュ画面を消去します
		/// </summary>
		/// <list_id>SPLASH-060</list_id>
		private void SplashScreen_Click(object sender, EventArgs e)
		{
			// In automatic mode, clicks are ignored.
			if (_auto) return;

			int interval = 50;
			int disappearTime = 300;

			// Six steps (count 0 to 250) take opacity from 1.0 down to about 0.17 before closing.
			for (int count = 0; count < disappearTime; count += interval)
			{
				if (0 <= count)
				{
					this.Opacity = (double)(disappearTime - count) / (double)disappearTime;
				}
				System.Threading.Thread.Sleep(interval);
				System.Windows.Forms.Application.DoEvents();
			}
			this.Close();

		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCorporate = new System.Windows.Forms.Label();
			this.lblVersionNo = new System.Windows.Forms.Label();
			this.SuspendLayout();

			this.lblCorporate.AutoSize = true;
			this.lblCorporate.BackColor = System.Drawing.Color.Transparent;
			this.lblCorporate.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCorporate.ForeColor = System.Drawing.Color.White;
			this.lblCorporate.Location = new System.Drawing.Point(74, 135);
			this.lblCorporate.Name = "lblCorporate";
			this.lblCorporate.Size = new System.Drawing.Size(153, 11);
			this.lblCorporate.TabIndex = 2;
			this.lblCorporate.Text = "Produced by Contoso Ltd.";

			this.lblVersionNo.AutoSize = true;
			this.lblVersionNo.BackColor = System.Drawing.Color.Transparent;
			this.lblVersionNo.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblVersionNo.ForeColor = System.Drawing.Color.White;
			this.lblVersionNo.Location = new System.Drawing.Point(97, 111);
			this.lblVersionNo.Name = "lblVersionNo";
			this.lblVersionNo.Size = new System.Drawing.Size(106, 15);
			this.lblVersionNo.TabIndex = 1;
			this.lblVersionNo.Text = "Version X.X.X";

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackgroundImage = global::KantanEcomapCore.Properties.Resources.splash;
			this.ClientSize = new System.Drawing.Size(300, 160);
			this.Controls.Add(this.lblCorporate);
			this.Controls.Add(this.lblVersionNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.Shown += new EventHandler(this.SplashScreen_Shown);
			this.Click += new EventHandler(this.SplashScreen_Click);
			this.ResumeLayout(false);
			this.PerformLayout();


		}
		#endregion

	}
}
