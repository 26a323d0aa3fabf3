namespace KantanEcomapCore
{
	partial class MainForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveImgDialog = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this._timer = new System.Windows.Forms.Timer(this.components);
			this.borderPanel2 = new KantanEcomapCore.Base.BorderPanel();
			this.btnSetting = new KantanEcomapCore.Base.FlatButton();
			this.btnNew = new KantanEcomapCore.Base.FlatButton();
			this.btnClipboard = new KantanEcomapCore.Base.FlatButton();
			this.btnSave = new KantanEcomapCore.Base.FlatButton();
			this.btnImageSave = new KantanEcomapCore.Base.FlatButton();
			this.btnOpen = new KantanEcomapCore.Base.FlatButton();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.btnPrint = new KantanEcomapCore.Base.FlatButton();
			this.pnlLineBase = new KantanEcomapCore.Base.BorderPanel();
			this.picLineOpen = new System.Windows.Forms.PictureBox();
			this.linePalette = new KantanEcomapCore.Base.LinePalette();
			this.picLine = new System.Windows.Forms.PictureBox();
			this.pnlTextBase = new KantanEcomapCore.Base.BorderPanel();
			this.picTextOpen = new System.Windows.Forms.PictureBox();
			this.textPalette = new KantanEcomapCore.Base.TextPalette();
			this.picText = new System.Windows.Forms.PictureBox();
			this.pnlIconBase = new KantanEcomapCore.Base.BorderPanel();
			this.picIconOpen = new System.Windows.Forms.PictureBox();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.iconPalette = new KantanEcomapCore.Base.IconPalette();
			this.pnlCanvasBase = new KantanEcomapCore.Base.BorderPanel();
			this.trashBox = new KantanEcomapCore.Base.TrashBox();
			this.canvas = new KantanEcomapCore.Base.Canvas();
			this.picCanvas = new System.Windows.Forms.PictureBox();
			this.statusStrip.SuspendLayout();
			this.borderPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.pnlLineBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLineOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
			this.pnlTextBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTextOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picText)).BeginInit();
			this.pnlIconBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIconOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.pnlCanvasBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCanvas)).BeginInit();
			this.SuspendLayout();
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.RestoreDirectory = true;
			this.saveFileDialog.Title = "保存先のファイルを選択してください";
			// 
			// openFileDialog
			// 
			this.openFileDialog.RestoreDirectory = true;
			this.openFileDialog.Title = "開くファイルを選択してください";
			// 
			// saveImgDialog
			// 
			this.saveImgDialog.RestoreDirectory = true;
			this.saveImgDialog.Title = "保存先のファイルを選択してください";
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 680);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(984, 22);
			this.statusStrip.TabIndex = 5;
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// _timer
			// 
			this._timer.Interval = 500;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
			// 
			// borderPanel2
			// 
			this.borderPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.borderPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(226)))), ((int)(((byte)(241)))));
			this.borderPanel2.BorderColor = System.Drawing.Color.LightGray;
			this.borderPanel2.Controls.Add(this.btnSetting);
			this.borderPanel2.Controls.Add(this.btnNew);
			this.borderPanel2.Controls.Add(this.btnClipboard);
			this.borderPanel2.Controls.Add(this.btnSave);
			this.borderPanel2.Controls.Add(this.btnImageSave);
			this.borderPanel2.Controls.Add(this.btnOpen);
			this.borderPanel2.Controls.Add(this.picLogo);
			this.borderPanel2.Controls.Add(this.btnPrint);
			this.borderPanel2.Location = new System.Drawing.Point(210, 8);
			this.borderPanel2.Name = "borderPanel2";
			this.borderPanel2.Size = new System.Drawing.Size(769, 53);
			this.borderPanel2.TabIndex = 3;
			// 
			// btnSetting
			// 
			this.btnSetting.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_setting;
			this.btnSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSetting.FlatAppearance.BorderSize = 0;
			this.btnSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetting.Location = new System.Drawing.Point(499, 6);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(94, 40);
			this.btnSetting.TabIndex = 6;
			this.btnSetting.UseVisualStyleBackColor = true;
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// btnNew
			// 
			this.btnNew.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_new;
			this.btnNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnNew.FlatAppearance.BorderSize = 0;
			this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNew.Location = new System.Drawing.Point(3, 6);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(94, 40);
			this.btnNew.TabIndex = 0;
			this.btnNew.TabStop = false;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnClipboard
			// 
			this.btnClipboard.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_imgcopy;
			this.btnClipboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnClipboard.FlatAppearance.BorderSize = 0;
			this.btnClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClipboard.Location = new System.Drawing.Point(419, 6);
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.Size = new System.Drawing.Size(74, 40);
			this.btnClipboard.TabIndex = 5;
			this.btnClipboard.TabStop = false;
			this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_save;
			this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSave.FlatAppearance.BorderSize = 0;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(103, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(68, 40);
			this.btnSave.TabIndex = 1;
			this.btnSave.TabStop = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnImageSave
			// 
			this.btnImageSave.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_img;
			this.btnImageSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnImageSave.FlatAppearance.BorderSize = 0;
			this.btnImageSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImageSave.Location = new System.Drawing.Point(177, 6);
			this.btnImageSave.Name = "btnImageSave";
			this.btnImageSave.Size = new System.Drawing.Size(92, 40);
			this.btnImageSave.TabIndex = 2;
			this.btnImageSave.TabStop = false;
			this.btnImageSave.Click += new System.EventHandler(this.btnImageSave_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_open;
			this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnOpen.FlatAppearance.BorderSize = 0;
			this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOpen.Location = new System.Drawing.Point(275, 6);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(64, 40);
			this.btnOpen.TabIndex = 3;
			this.btnOpen.TabStop = false;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// picLogo
			// 
			this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picLogo.BackColor = System.Drawing.Color.Transparent;
			this.picLogo.Image = global::KantanEcomapCore.Properties.Resources.logo;
			this.picLogo.Location = new System.Drawing.Point(599, 3);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(165, 48);
			this.picLogo.TabIndex = 14;
			this.picLogo.TabStop = false;
			this.picLogo.Click += new System.EventHandler(this.picLogo_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackgroundImage = global::KantanEcomapCore.Properties.Resources.btn_print;
			this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnPrint.FlatAppearance.BorderSize = 0;
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Location = new System.Drawing.Point(345, 6);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(68, 40);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.TabStop = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// pnlLineBase
			// 
			this.pnlLineBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlLineBase.BackgroundImage = global::KantanEcomapCore.Properties.Resources.icon_p_back;
			this.pnlLineBase.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.pnlLineBase.Controls.Add(this.picLineOpen);
			this.pnlLineBase.Controls.Add(this.linePalette);
			this.pnlLineBase.Controls.Add(this.picLine);
			this.pnlLineBase.Location = new System.Drawing.Point(5, 541);
			this.pnlLineBase.Name = "pnlLineBase";
			this.pnlLineBase.Size = new System.Drawing.Size(199, 136);
			this.pnlLineBase.TabIndex = 2;
			this.pnlLineBase.Click += new System.EventHandler(this.pnl_Click);
			// 
			// picLineOpen
			// 
			this.picLineOpen.Image = global::KantanEcomapCore.Properties.Resources.pallet_open;
			this.picLineOpen.Location = new System.Drawing.Point(172, 15);
			this.picLineOpen.Name = "picLineOpen";
			this.picLineOpen.Size = new System.Drawing.Size(18, 18);
			this.picLineOpen.TabIndex = 9;
			this.picLineOpen.TabStop = false;
			this.picLineOpen.Click += new System.EventHandler(this.pnl_Click);
			// 
			// linePalette
			// 
			this.linePalette.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.linePalette.BackColor = System.Drawing.Color.White;
			this.linePalette.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.linePalette.Location = new System.Drawing.Point(10, 42);
			this.linePalette.Name = "linePalette";
			this.linePalette.Size = new System.Drawing.Size(180, 84);
			this.linePalette.TabIndex = 0;
			this.linePalette.MakeClick += new System.EventHandler(this.linePalette_MakeClick);
			// 
			// picLine
			// 
			this.picLine.Image = global::KantanEcomapCore.Properties.Resources.line_pallet;
			this.picLine.Location = new System.Drawing.Point(10, 10);
			this.picLine.Margin = new System.Windows.Forms.Padding(10);
			this.picLine.Name = "picLine";
			this.picLine.Size = new System.Drawing.Size(142, 28);
			this.picLine.TabIndex = 8;
			this.picLine.TabStop = false;
			this.picLine.Click += new System.EventHandler(this.pnl_Click);
			// 
			// pnlTextBase
			// 
			this.pnlTextBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlTextBase.BackgroundImage = global::KantanEcomapCore.Properties.Resources.icon_p_back;
			this.pnlTextBase.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.pnlTextBase.Controls.Add(this.picTextOpen);
			this.pnlTextBase.Controls.Add(this.textPalette);
			this.pnlTextBase.Controls.Add(this.picText);
			this.pnlTextBase.Location = new System.Drawing.Point(5, 372);
			this.pnlTextBase.Name = "pnlTextBase";
			this.pnlTextBase.Size = new System.Drawing.Size(199, 163);
			this.pnlTextBase.TabIndex = 1;
			this.pnlTextBase.Click += new System.EventHandler(this.pnl_Click);
			// 
			// picTextOpen
			// 
			this.picTextOpen.Image = global::KantanEcomapCore.Properties.Resources.pallet_open;
			this.picTextOpen.Location = new System.Drawing.Point(172, 15);
			this.picTextOpen.Name = "picTextOpen";
			this.picTextOpen.Size = new System.Drawing.Size(18, 18);
			this.picTextOpen.TabIndex = 8;
			this.picTextOpen.TabStop = false;
			this.picTextOpen.Click += new System.EventHandler(this.pnl_Click);
			// 
			// textPalette
			// 
			this.textPalette.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textPalette.BackColor = System.Drawing.Color.White;
			this.textPalette.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.textPalette.Location = new System.Drawing.Point(10, 42);
			this.textPalette.MinimumSize = new System.Drawing.Size(180, 112);
			this.textPalette.Name = "textPalette";
			this.textPalette.Size = new System.Drawing.Size(180, 112);
			this.textPalette.TabIndex = 0;
			this.textPalette.MakeClick += new System.EventHandler(this.textPalette_MakeClick);
			// 
			// picText
			// 
			this.picText.Image = global::KantanEcomapCore.Properties.Resources.text_pallet;
			this.picText.Location = new System.Drawing.Point(10, 10);
			this.picText.Margin = new System.Windows.Forms.Padding(10);
			this.picText.Name = "picText";
			this.picText.Size = new System.Drawing.Size(142, 28);
			this.picText.TabIndex = 7;
			this.picText.TabStop = false;
			this.picText.Click += new System.EventHandler(this.pnl_Click);
			// 
			// pnlIconBase
			// 
			this.pnlIconBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.pnlIconBase.BackgroundImage = global::KantanEcomapCore.Properties.Resources.icon_p_back;
			this.pnlIconBase.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.pnlIconBase.Controls.Add(this.picIconOpen);
			this.pnlIconBase.Controls.Add(this.picIcon);
			this.pnlIconBase.Controls.Add(this.iconPalette);
			this.pnlIconBase.Location = new System.Drawing.Point(5, 8);
			this.pnlIconBase.Name = "pnlIconBase";
			this.pnlIconBase.Size = new System.Drawing.Size(199, 358);
			this.pnlIconBase.TabIndex = 0;
			this.pnlIconBase.Click += new System.EventHandler(this.pnl_Click);
			// 
			// picIconOpen
			// 
			this.picIconOpen.Image = global::KantanEcomapCore.Properties.Resources.pallet_open;
			this.picIconOpen.Location = new System.Drawing.Point(172, 15);
			this.picIconOpen.Name = "picIconOpen";
			this.picIconOpen.Size = new System.Drawing.Size(18, 18);
			this.picIconOpen.TabIndex = 7;
			this.picIconOpen.TabStop = false;
			this.picIconOpen.Click += new System.EventHandler(this.pnl_Click);
			// 
			// picIcon
			// 
			this.picIcon.Image = global::KantanEcomapCore.Properties.Resources.icon_pallet;
			this.picIcon.Location = new System.Drawing.Point(10, 10);
			this.picIcon.Margin = new System.Windows.Forms.Padding(10);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(142, 28);
			this.picIcon.TabIndex = 5;
			this.picIcon.TabStop = false;
			this.picIcon.Click += new System.EventHandler(this.pnl_Click);
			// 
			// iconPalette
			// 
			this.iconPalette.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.iconPalette.BackColor = System.Drawing.Color.White;
			this.iconPalette.Location = new System.Drawing.Point(10, 42);
			this.iconPalette.Name = "iconPalette";
			this.iconPalette.Size = new System.Drawing.Size(180, 307);
			this.iconPalette.TabIndex = 0;
			this.iconPalette.Text = "iconPalette1";
			this.iconPalette.IconMouseDown += new System.Windows.Forms.MouseEventHandler(this.iconPalette_IconMouseDown);
			// 
			// pnlCanvasBase
			// 
			this.pnlCanvasBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlCanvasBase.BackColor = System.Drawing.Color.White;
			this.pnlCanvasBase.BackgroundImage = global::KantanEcomapCore.Properties.Resources.canvas_back;
			this.pnlCanvasBase.BorderColor = System.Drawing.Color.LightGray;
			this.pnlCanvasBase.Controls.Add(this.trashBox);
			this.pnlCanvasBase.Controls.Add(this.canvas);
			this.pnlCanvasBase.Controls.Add(this.picCanvas);
			this.pnlCanvasBase.Location = new System.Drawing.Point(210, 60);
			this.pnlCanvasBase.Name = "pnlCanvasBase";
			this.pnlCanvasBase.Size = new System.Drawing.Size(769, 617);
			this.pnlCanvasBase.TabIndex = 4;
			// 
			// trashBox
			// 
			this.trashBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.trashBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trashBox.BackgroundImage")));
			this.trashBox.Location = new System.Drawing.Point(691, 536);
			this.trashBox.Name = "trashBox";
			this.trashBox.Size = new System.Drawing.Size(48, 48);
			this.trashBox.TabIndex = 1;
			this.trashBox.Text = "trashBox1";
			// 
			// canvas
			// 
			this.canvas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.canvas.AutoScroll = true;
			this.canvas.AutoScrollMinSize = new System.Drawing.Size(960, 960);
			this.canvas.BackColor = System.Drawing.Color.White;
			this.canvas.EditStatus = false;
			this.canvas.Location = new System.Drawing.Point(6, 49);
			this.canvas.Name = "canvas";
			this.canvas.Size = new System.Drawing.Size(757, 561);
			this.canvas.TabIndex = 0;
			this.canvas.Text = "canvasEx1";
			this.canvas.ObjectDragStart += new System.Windows.Forms.MouseEventHandler(this.canvas_ObjectDragStart);
			this.canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseClick);
			this.canvas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseDoubleClick);
			// 
			// picCanvas
			// 
			this.picCanvas.Image = global::KantanEcomapCore.Properties.Resources.canvas;
			this.picCanvas.Location = new System.Drawing.Point(3, 3);
			this.picCanvas.Name = "picCanvas";
			this.picCanvas.Size = new System.Drawing.Size(140, 40);
			this.picCanvas.TabIndex = 12;
			this.picCanvas.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(984, 702);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.borderPanel2);
			this.Controls.Add(this.pnlLineBase);
			this.Controls.Add(this.pnlTextBase);
			this.Controls.Add(this.pnlIconBase);
			this.Controls.Add(this.pnlCanvasBase);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1000, 740);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "かんたんエコマップ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.borderPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.pnlLineBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picLineOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
			this.pnlTextBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picTextOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picText)).EndInit();
			this.pnlIconBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picIconOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlCanvasBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCanvas)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private KantanEcomapCore.Base.BorderPanel pnlCanvasBase;
		private KantanEcomapCore.Base.BorderPanel pnlIconBase;
		private KantanEcomapCore.Base.FlatButton btnNew;
		private KantanEcomapCore.Base.FlatButton btnSave;
		private KantanEcomapCore.Base.FlatButton btnImageSave;
		private KantanEcomapCore.Base.FlatButton btnOpen;
		private KantanEcomapCore.Base.FlatButton btnPrint;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.PictureBox picCanvas;
		private System.Windows.Forms.PictureBox picIcon;
		private KantanEcomapCore.Base.BorderPanel pnlTextBase;
		private System.Windows.Forms.PictureBox picText;
		private KantanEcomapCore.Base.IconPalette iconPalette;
		private KantanEcomapCore.Base.Canvas canvas;
		private KantanEcomapCore.Base.TextPalette textPalette;
		private KantanEcomapCore.Base.TrashBox trashBox;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveImgDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private KantanEcomapCore.Base.FlatButton btnClipboard;
		private KantanEcomapCore.Base.FlatButton btnSetting;
		private KantanEcomapCore.Base.BorderPanel pnlLineBase;
		private System.Windows.Forms.PictureBox picLine;
		private KantanEcomapCore.Base.LinePalette linePalette;
		private KantanEcomapCore.Base.BorderPanel borderPanel2;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.Timer _timer;
		private System.Windows.Forms.PictureBox picIconOpen;
		private System.Windows.Forms.PictureBox picLineOpen;
		private System.Windows.Forms.PictureBox picTextOpen;
	}
}
