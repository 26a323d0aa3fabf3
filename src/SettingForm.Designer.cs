namespace KantanEcomapCore
{
    partial class SettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SettingForm ) );
            this.label1 = new System.Windows.Forms.Label();
            this.chkUpdateCheck = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numMarginTop = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numMarginRight = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.radRisizePrint = new System.Windows.Forms.RadioButton();
            this.radSplitPrint = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHeaderLeft = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtHeaderCenter = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHeaderRight = new System.Windows.Forms.TextBox();
            this.txtFooterLeft = new System.Windows.Forms.TextBox();
            this.txtFooterCenter = new System.Windows.Forms.TextBox();
            this.txtFooterRight = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPage = new System.Windows.Forms.Button();
            this.btnPageCount = new System.Windows.Forms.Button();
            this.btnDate = new System.Windows.Forms.Button();
            this.btnTime = new System.Windows.Forms.Button();
            this.btnFileDir = new System.Windows.Forms.Button();
            this.btnFileName = new System.Windows.Forms.Button();
            this.lblCanvasSmallSize = new System.Windows.Forms.Label();
            this.lblCanvasMiddleSize = new System.Windows.Forms.Label();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabFile = new System.Windows.Forms.TabPage();
            this.lblCanvasWideSmallSize = new System.Windows.Forms.Label();
            this.lblCanvasWideMiddleSize = new System.Windows.Forms.Label();
            this.lblCanvasWideBigSize = new System.Windows.Forms.Label();
            this.btnCanvasWideBigSize = new System.Windows.Forms.RadioButton();
            this.btnCanvasWideMiddleSize = new System.Windows.Forms.RadioButton();
            this.btnCanvasWideSmallSize = new System.Windows.Forms.RadioButton();
            this.lblCanvasBigSize = new System.Windows.Forms.Label();
            this.btnCanvasBigSize = new System.Windows.Forms.RadioButton();
            this.btnCanvasMiddleSize = new System.Windows.Forms.RadioButton();
            this.btnCanvasSmallSize = new System.Windows.Forms.RadioButton();
            this.tabPrint = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numMarginFooter = new System.Windows.Forms.NumericUpDown();
            this.numMarginHeader = new System.Windows.Forms.NumericUpDown();
            this.tabEtc = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).BeginInit();
            this.tab.SuspendLayout();
            this.tabFile.SuspendLayout();
            this.tabPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginHeader)).BeginInit();
            this.tabEtc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 20, 20 );
            this.label1.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 80, 12 );
            this.label1.TabIndex = 0;
            this.label1.Text = "キャンバスサイズ";
            // 
            // chkUpdateCheck
            // 
            this.chkUpdateCheck.AutoSize = true;
            this.chkUpdateCheck.Location = new System.Drawing.Point( 35, 38 );
            this.chkUpdateCheck.Name = "chkUpdateCheck";
            this.chkUpdateCheck.Size = new System.Drawing.Size( 181, 16 );
            this.chkUpdateCheck.TabIndex = 1;
            this.chkUpdateCheck.Text = "アップデートを自動的にチェックする";
            this.chkUpdateCheck.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 20, 20 );
            this.label4.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 89, 12 );
            this.label4.TabIndex = 0;
            this.label4.Text = "アップデートチェック";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 20, 20 );
            this.label6.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 29, 12 );
            this.label6.TabIndex = 0;
            this.label6.Text = "余白";
            // 
            // numMarginTop
            // 
            this.numMarginTop.DecimalPlaces = 1;
            this.numMarginTop.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginTop.Location = new System.Drawing.Point( 151, 50 );
            this.numMarginTop.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginTop.Name = "numMarginTop";
            this.numMarginTop.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginTop.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 149, 32 );
            this.label7.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 17, 12 );
            this.label7.TabIndex = 1;
            this.label7.Text = "上";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point( 33, 78 );
            this.label8.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 17, 12 );
            this.label8.TabIndex = 5;
            this.label8.Text = "左";
            // 
            // numMarginLeft
            // 
            this.numMarginLeft.DecimalPlaces = 1;
            this.numMarginLeft.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginLeft.Location = new System.Drawing.Point( 35, 93 );
            this.numMarginLeft.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginLeft.Name = "numMarginLeft";
            this.numMarginLeft.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginLeft.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 265, 75 );
            this.label9.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 17, 12 );
            this.label9.TabIndex = 7;
            this.label9.Text = "右";
            // 
            // numMarginRight
            // 
            this.numMarginRight.DecimalPlaces = 1;
            this.numMarginRight.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginRight.Location = new System.Drawing.Point( 267, 93 );
            this.numMarginRight.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginRight.Name = "numMarginRight";
            this.numMarginRight.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginRight.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point( 151, 122 );
            this.label10.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size( 17, 12 );
            this.label10.TabIndex = 9;
            this.label10.Text = "下";
            // 
            // numMarginBottom
            // 
            this.numMarginBottom.DecimalPlaces = 1;
            this.numMarginBottom.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginBottom.Location = new System.Drawing.Point( 151, 136 );
            this.numMarginBottom.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginBottom.Name = "numMarginBottom";
            this.numMarginBottom.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginBottom.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point( 20, 179 );
            this.label11.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 53, 12 );
            this.label11.TabIndex = 13;
            this.label11.Text = "印刷方法";
            // 
            // radRisizePrint
            // 
            this.radRisizePrint.AutoSize = true;
            this.radRisizePrint.Location = new System.Drawing.Point( 106, 177 );
            this.radRisizePrint.Name = "radRisizePrint";
            this.radRisizePrint.Size = new System.Drawing.Size( 92, 16 );
            this.radRisizePrint.TabIndex = 14;
            this.radRisizePrint.TabStop = true;
            this.radRisizePrint.Text = "1ページに印刷";
            this.radRisizePrint.UseVisualStyleBackColor = true;
            // 
            // radSplitPrint
            // 
            this.radSplitPrint.AutoSize = true;
            this.radSplitPrint.Location = new System.Drawing.Point( 216, 177 );
            this.radSplitPrint.Name = "radSplitPrint";
            this.radSplitPrint.Size = new System.Drawing.Size( 90, 16 );
            this.radSplitPrint.TabIndex = 15;
            this.radSplitPrint.TabStop = true;
            this.radSplitPrint.Text = "拡大縮小なし";
            this.radSplitPrint.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point( 20, 218 );
            this.label12.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size( 41, 12 );
            this.label12.TabIndex = 16;
            this.label12.Text = "ヘッダー";
            // 
            // txtHeaderLeft
            // 
            this.txtHeaderLeft.Location = new System.Drawing.Point( 35, 236 );
            this.txtHeaderLeft.MaxLength = 20;
            this.txtHeaderLeft.Name = "txtHeaderLeft";
            this.txtHeaderLeft.Size = new System.Drawing.Size( 110, 19 );
            this.txtHeaderLeft.TabIndex = 17;
            this.txtHeaderLeft.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point( 108, 218 );
            this.label13.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size( 37, 12 );
            this.label13.TabIndex = 18;
            this.label13.Text = "[左側]";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point( 224, 218 );
            this.label14.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size( 37, 12 );
            this.label14.TabIndex = 20;
            this.label14.Text = "[中央]";
            // 
            // txtHeaderCenter
            // 
            this.txtHeaderCenter.Location = new System.Drawing.Point( 151, 236 );
            this.txtHeaderCenter.MaxLength = 20;
            this.txtHeaderCenter.Name = "txtHeaderCenter";
            this.txtHeaderCenter.Size = new System.Drawing.Size( 110, 19 );
            this.txtHeaderCenter.TabIndex = 19;
            this.txtHeaderCenter.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point( 340, 218 );
            this.label15.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size( 37, 12 );
            this.label15.TabIndex = 22;
            this.label15.Text = "[右側]";
            // 
            // txtHeaderRight
            // 
            this.txtHeaderRight.Location = new System.Drawing.Point( 267, 236 );
            this.txtHeaderRight.MaxLength = 20;
            this.txtHeaderRight.Name = "txtHeaderRight";
            this.txtHeaderRight.Size = new System.Drawing.Size( 110, 19 );
            this.txtHeaderRight.TabIndex = 21;
            this.txtHeaderRight.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // txtFooterLeft
            // 
            this.txtFooterLeft.Location = new System.Drawing.Point( 36, 283 );
            this.txtFooterLeft.MaxLength = 20;
            this.txtFooterLeft.Name = "txtFooterLeft";
            this.txtFooterLeft.Size = new System.Drawing.Size( 110, 19 );
            this.txtFooterLeft.TabIndex = 24;
            this.txtFooterLeft.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // txtFooterCenter
            // 
            this.txtFooterCenter.Location = new System.Drawing.Point( 151, 283 );
            this.txtFooterCenter.MaxLength = 20;
            this.txtFooterCenter.Name = "txtFooterCenter";
            this.txtFooterCenter.Size = new System.Drawing.Size( 110, 19 );
            this.txtFooterCenter.TabIndex = 26;
            this.txtFooterCenter.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // txtFooterRight
            // 
            this.txtFooterRight.Location = new System.Drawing.Point( 267, 283 );
            this.txtFooterRight.MaxLength = 20;
            this.txtFooterRight.Name = "txtFooterRight";
            this.txtFooterRight.Size = new System.Drawing.Size( 110, 19 );
            this.txtFooterRight.TabIndex = 28;
            this.txtFooterRight.Enter += new System.EventHandler( this.txtHeaderFooter_Enter );
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point( 20, 265 );
            this.label19.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size( 38, 12 );
            this.label19.TabIndex = 23;
            this.label19.Text = "フッター";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font( "MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)) );
            this.btnOK.Location = new System.Drawing.Point( 379, 529 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 100, 31 );
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font( "MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)) );
            this.btnCancel.Location = new System.Drawing.Point( 16, 529 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 100, 31 );
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnPage
            // 
            this.btnPage.Location = new System.Drawing.Point( 36, 314 );
            this.btnPage.Name = "btnPage";
            this.btnPage.Size = new System.Drawing.Size( 110, 23 );
            this.btnPage.TabIndex = 30;
            this.btnPage.Text = "ページ番号";
            this.btnPage.UseVisualStyleBackColor = true;
            this.btnPage.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // btnPageCount
            // 
            this.btnPageCount.Location = new System.Drawing.Point( 151, 314 );
            this.btnPageCount.Name = "btnPageCount";
            this.btnPageCount.Size = new System.Drawing.Size( 110, 23 );
            this.btnPageCount.TabIndex = 31;
            this.btnPageCount.Text = "ページ数";
            this.btnPageCount.UseVisualStyleBackColor = true;
            this.btnPageCount.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // btnDate
            // 
            this.btnDate.Location = new System.Drawing.Point( 267, 314 );
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size( 110, 23 );
            this.btnDate.TabIndex = 32;
            this.btnDate.Text = "日付";
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // btnTime
            // 
            this.btnTime.Location = new System.Drawing.Point( 35, 343 );
            this.btnTime.Name = "btnTime";
            this.btnTime.Size = new System.Drawing.Size( 110, 23 );
            this.btnTime.TabIndex = 33;
            this.btnTime.Text = "時刻";
            this.btnTime.UseVisualStyleBackColor = true;
            this.btnTime.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // btnFileDir
            // 
            this.btnFileDir.Location = new System.Drawing.Point( 151, 343 );
            this.btnFileDir.Name = "btnFileDir";
            this.btnFileDir.Size = new System.Drawing.Size( 110, 23 );
            this.btnFileDir.TabIndex = 34;
            this.btnFileDir.Text = "フォルダ名";
            this.btnFileDir.UseVisualStyleBackColor = true;
            this.btnFileDir.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // btnFileName
            // 
            this.btnFileName.Location = new System.Drawing.Point( 267, 343 );
            this.btnFileName.Name = "btnFileName";
            this.btnFileName.Size = new System.Drawing.Size( 110, 23 );
            this.btnFileName.TabIndex = 35;
            this.btnFileName.Text = "ファイル名";
            this.btnFileName.UseVisualStyleBackColor = true;
            this.btnFileName.Click += new System.EventHandler( this.btnHeaderFooter_Click );
            // 
            // lblCanvasSmallSize
            // 
            this.lblCanvasSmallSize.Location = new System.Drawing.Point( 8, 127 );
            this.lblCanvasSmallSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasSmallSize.Name = "lblCanvasSmallSize";
            this.lblCanvasSmallSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasSmallSize.TabIndex = 4;
            this.lblCanvasSmallSize.Text = "small";
            this.lblCanvasSmallSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCanvasMiddleSize
            // 
            this.lblCanvasMiddleSize.Location = new System.Drawing.Point( 142, 127 );
            this.lblCanvasMiddleSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasMiddleSize.Name = "lblCanvasMiddleSize";
            this.lblCanvasMiddleSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasMiddleSize.TabIndex = 5;
            this.lblCanvasMiddleSize.Text = "middle";
            this.lblCanvasMiddleSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Controls.Add( this.tabFile );
            this.tab.Controls.Add( this.tabPrint );
            this.tab.Controls.Add( this.tabEtc );
            this.tab.Location = new System.Drawing.Point( 40, 53 );
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size( 420, 450 );
            this.tab.TabIndex = 0;
            // 
            // tabFile
            // 
            this.tabFile.Controls.Add( this.lblCanvasWideSmallSize );
            this.tabFile.Controls.Add( this.lblCanvasWideMiddleSize );
            this.tabFile.Controls.Add( this.lblCanvasWideBigSize );
            this.tabFile.Controls.Add( this.btnCanvasWideBigSize );
            this.tabFile.Controls.Add( this.btnCanvasWideMiddleSize );
            this.tabFile.Controls.Add( this.btnCanvasWideSmallSize );
            this.tabFile.Controls.Add( this.label1 );
            this.tabFile.Controls.Add( this.lblCanvasSmallSize );
            this.tabFile.Controls.Add( this.lblCanvasMiddleSize );
            this.tabFile.Controls.Add( this.lblCanvasBigSize );
            this.tabFile.Controls.Add( this.btnCanvasBigSize );
            this.tabFile.Controls.Add( this.btnCanvasMiddleSize );
            this.tabFile.Controls.Add( this.btnCanvasSmallSize );
            this.tabFile.Location = new System.Drawing.Point( 4, 22 );
            this.tabFile.Name = "tabFile";
            this.tabFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabFile.Size = new System.Drawing.Size(412, 424);
            this.tabFile.TabIndex = 0;
            this.tabFile.Text = "ファイル設定";
            this.tabFile.UseVisualStyleBackColor = true;
            // 
            // lblCanvasWideSmallSize
            // 
            this.lblCanvasWideSmallSize.Location = new System.Drawing.Point( 8, 252 );
            this.lblCanvasWideSmallSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasWideSmallSize.Name = "lblCanvasWideSmallSize";
            this.lblCanvasWideSmallSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasWideSmallSize.TabIndex = 10;
            this.lblCanvasWideSmallSize.Text = "small";
            this.lblCanvasWideSmallSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCanvasWideMiddleSize
            // 
            this.lblCanvasWideMiddleSize.Location = new System.Drawing.Point( 142, 252 );
            this.lblCanvasWideMiddleSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasWideMiddleSize.Name = "lblCanvasWideMiddleSize";
            this.lblCanvasWideMiddleSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasWideMiddleSize.TabIndex = 11;
            this.lblCanvasWideMiddleSize.Text = "middle";
            this.lblCanvasWideMiddleSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCanvasWideBigSize
            // 
            this.lblCanvasWideBigSize.Location = new System.Drawing.Point( 286, 252 );
            this.lblCanvasWideBigSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasWideBigSize.Name = "lblCanvasWideBigSize";
            this.lblCanvasWideBigSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasWideBigSize.TabIndex = 12;
            this.lblCanvasWideBigSize.Text = "big";
            this.lblCanvasWideBigSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCanvasWideBigSize
            // 
            this.btnCanvasWideBigSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasWideBigSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasWideBigSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasWideBigSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasWideBigSize.Location = new System.Drawing.Point( 286, 174 );
            this.btnCanvasWideBigSize.Name = "btnCanvasWideBigSize";
            this.btnCanvasWideBigSize.Size = new System.Drawing.Size( 110, 70 );
            this.btnCanvasWideBigSize.TabIndex = 9;
            this.btnCanvasWideBigSize.TabStop = true;
            this.btnCanvasWideBigSize.Text = "大サイズ";
            this.btnCanvasWideBigSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasWideBigSize.UseVisualStyleBackColor = false;
            this.btnCanvasWideBigSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // btnCanvasWideMiddleSize
            // 
            this.btnCanvasWideMiddleSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasWideMiddleSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasWideMiddleSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasWideMiddleSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasWideMiddleSize.Location = new System.Drawing.Point( 152, 184 );
            this.btnCanvasWideMiddleSize.Name = "btnCanvasWideMiddleSize";
            this.btnCanvasWideMiddleSize.Size = new System.Drawing.Size( 90, 60 );
            this.btnCanvasWideMiddleSize.TabIndex = 8;
            this.btnCanvasWideMiddleSize.TabStop = true;
            this.btnCanvasWideMiddleSize.Text = "中サイズ";
            this.btnCanvasWideMiddleSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasWideMiddleSize.UseVisualStyleBackColor = false;
            this.btnCanvasWideMiddleSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // btnCanvasWideSmallSize
            // 
            this.btnCanvasWideSmallSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasWideSmallSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasWideSmallSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasWideSmallSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasWideSmallSize.Location = new System.Drawing.Point( 28, 194 );
            this.btnCanvasWideSmallSize.Name = "btnCanvasWideSmallSize";
            this.btnCanvasWideSmallSize.Size = new System.Drawing.Size( 70, 50 );
            this.btnCanvasWideSmallSize.TabIndex = 7;
            this.btnCanvasWideSmallSize.TabStop = true;
            this.btnCanvasWideSmallSize.Text = "小サイズ";
            this.btnCanvasWideSmallSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasWideSmallSize.UseVisualStyleBackColor = false;
            this.btnCanvasWideSmallSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // lblCanvasBigSize
            // 
            this.lblCanvasBigSize.Location = new System.Drawing.Point( 286, 127 );
            this.lblCanvasBigSize.Margin = new System.Windows.Forms.Padding( 5, 5, 5, 5 );
            this.lblCanvasBigSize.Name = "lblCanvasBigSize";
            this.lblCanvasBigSize.Size = new System.Drawing.Size( 110, 23 );
            this.lblCanvasBigSize.TabIndex = 6;
            this.lblCanvasBigSize.Text = "big";
            this.lblCanvasBigSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCanvasBigSize
            // 
            this.btnCanvasBigSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasBigSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasBigSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasBigSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasBigSize.Location = new System.Drawing.Point( 301, 39 );
            this.btnCanvasBigSize.Name = "btnCanvasBigSize";
            this.btnCanvasBigSize.Size = new System.Drawing.Size( 80, 80 );
            this.btnCanvasBigSize.TabIndex = 3;
            this.btnCanvasBigSize.TabStop = true;
            this.btnCanvasBigSize.Text = "大サイズ";
            this.btnCanvasBigSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasBigSize.UseVisualStyleBackColor = false;
            this.btnCanvasBigSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // btnCanvasMiddleSize
            // 
            this.btnCanvasMiddleSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasMiddleSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasMiddleSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasMiddleSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasMiddleSize.Location = new System.Drawing.Point( 162, 49 );
            this.btnCanvasMiddleSize.Name = "btnCanvasMiddleSize";
            this.btnCanvasMiddleSize.Size = new System.Drawing.Size( 70, 70 );
            this.btnCanvasMiddleSize.TabIndex = 2;
            this.btnCanvasMiddleSize.TabStop = true;
            this.btnCanvasMiddleSize.Text = "中サイズ";
            this.btnCanvasMiddleSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasMiddleSize.UseVisualStyleBackColor = false;
            this.btnCanvasMiddleSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // btnCanvasSmallSize
            // 
            this.btnCanvasSmallSize.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnCanvasSmallSize.BackColor = System.Drawing.SystemColors.Control;
            this.btnCanvasSmallSize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.btnCanvasSmallSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanvasSmallSize.Location = new System.Drawing.Point( 33, 59 );
            this.btnCanvasSmallSize.Name = "btnCanvasSmallSize";
            this.btnCanvasSmallSize.Size = new System.Drawing.Size( 60, 60 );
            this.btnCanvasSmallSize.TabIndex = 1;
            this.btnCanvasSmallSize.TabStop = true;
            this.btnCanvasSmallSize.Text = "小サイズ";
            this.btnCanvasSmallSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCanvasSmallSize.UseVisualStyleBackColor = false;
            this.btnCanvasSmallSize.Click += new System.EventHandler( this.btnCanvasSize_Click );
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add( this.label6 );
            this.tabPrint.Controls.Add( this.label11 );
            this.tabPrint.Controls.Add( this.btnFileName );
            this.tabPrint.Controls.Add( this.label12 );
            this.tabPrint.Controls.Add( this.btnFileDir );
            this.tabPrint.Controls.Add( this.label19 );
            this.tabPrint.Controls.Add( this.btnTime );
            this.tabPrint.Controls.Add( this.label18 );
            this.tabPrint.Controls.Add( this.label13 );
            this.tabPrint.Controls.Add( this.btnDate );
            this.tabPrint.Controls.Add( this.btnPageCount );
            this.tabPrint.Controls.Add( this.label17 );
            this.tabPrint.Controls.Add( this.label14 );
            this.tabPrint.Controls.Add( this.btnPage );
            this.tabPrint.Controls.Add( this.label16 );
            this.tabPrint.Controls.Add( this.label15 );
            this.tabPrint.Controls.Add( this.txtFooterRight );
            this.tabPrint.Controls.Add( this.label7 );
            this.tabPrint.Controls.Add( this.txtHeaderRight );
            this.tabPrint.Controls.Add( this.label8 );
            this.tabPrint.Controls.Add( this.txtFooterCenter );
            this.tabPrint.Controls.Add( this.label20 );
            this.tabPrint.Controls.Add( this.label5 );
            this.tabPrint.Controls.Add( this.label9 );
            this.tabPrint.Controls.Add( this.txtHeaderCenter );
            this.tabPrint.Controls.Add( this.label10 );
            this.tabPrint.Controls.Add( this.txtFooterLeft );
            this.tabPrint.Controls.Add( this.numMarginTop );
            this.tabPrint.Controls.Add( this.txtHeaderLeft );
            this.tabPrint.Controls.Add( this.numMarginFooter );
            this.tabPrint.Controls.Add( this.numMarginLeft );
            this.tabPrint.Controls.Add( this.numMarginHeader );
            this.tabPrint.Controls.Add( this.radSplitPrint );
            this.tabPrint.Controls.Add( this.numMarginRight );
            this.tabPrint.Controls.Add( this.radRisizePrint );
            this.tabPrint.Controls.Add( this.numMarginBottom );
            this.tabPrint.Location = new System.Drawing.Point( 4, 22 );
            this.tabPrint.Name = "tabPrint";
            this.tabPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrint.Size = new System.Drawing.Size(412, 424);
            this.tabPrint.TabIndex = 1;
            this.tabPrint.Text = "印刷設定";
            this.tabPrint.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point( 109, 265 );
            this.label18.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size( 37, 12 );
            this.label18.TabIndex = 25;
            this.label18.Text = "[左側]";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point( 224, 265 );
            this.label17.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size( 37, 12 );
            this.label17.TabIndex = 27;
            this.label17.Text = "[中央]";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point( 340, 265 );
            this.label16.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size( 37, 12 );
            this.label16.TabIndex = 29;
            this.label16.Text = "[右側]";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point( 265, 118 );
            this.label20.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size( 38, 12 );
            this.label20.TabIndex = 11;
            this.label20.Text = "フッター";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 265, 32 );
            this.label5.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 41, 12 );
            this.label5.TabIndex = 3;
            this.label5.Text = "ヘッダー";
            // 
            // numMarginFooter
            // 
            this.numMarginFooter.DecimalPlaces = 1;
            this.numMarginFooter.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginFooter.Location = new System.Drawing.Point( 267, 136 );
            this.numMarginFooter.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginFooter.Name = "numMarginFooter";
            this.numMarginFooter.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginFooter.TabIndex = 12;
            // 
            // numMarginHeader
            // 
            this.numMarginHeader.DecimalPlaces = 1;
            this.numMarginHeader.Increment = new decimal( new int[] {
            5,
            0,
            0,
            65536} );
            this.numMarginHeader.Location = new System.Drawing.Point( 267, 50 );
            this.numMarginHeader.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numMarginHeader.Name = "numMarginHeader";
            this.numMarginHeader.Size = new System.Drawing.Size( 110, 19 );
            this.numMarginHeader.TabIndex = 4;
            // 
            // tabEtc
            // 
            this.tabEtc.Controls.Add( this.label21 );
            this.tabEtc.Controls.Add( this.label4 );
            this.tabEtc.Controls.Add( this.chkUpdateCheck );
            this.tabEtc.Location = new System.Drawing.Point( 4, 22 );
            this.tabEtc.Name = "tabEtc";
            this.tabEtc.Padding = new System.Windows.Forms.Padding(3);
            this.tabEtc.Size = new System.Drawing.Size(412, 424);
            this.tabEtc.TabIndex = 2;
            this.tabEtc.Text = "その他設定";
            this.tabEtc.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point( 33, 60 );
            this.label21.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 3 );
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size( 212, 12 );
            this.label21.TabIndex = 2;
            this.label21.Text = "起動時に最新版をチェックしてお知らせします";
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Image = global::KantanEcomapCore.Properties.Resources.logo;
            this.picLogo.Location = new System.Drawing.Point( 314, 12 );
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size( 165, 48 );
            this.picLogo.TabIndex = 15;
            this.picLogo.TabStop = false;
            // 
            // SettingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 494, 572 );
            this.Controls.Add( this.picLogo );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.tab );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "各種設定";
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabFile.ResumeLayout(false);
            this.tabFile.PerformLayout();
            this.tabPrint.ResumeLayout(false);
            this.tabPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginHeader)).EndInit();
            this.tabEtc.ResumeLayout(false);
            this.tabEtc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkUpdateCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numMarginTop;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numMarginLeft;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numMarginRight;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numMarginBottom;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton radRisizePrint;
        private System.Windows.Forms.RadioButton radSplitPrint;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHeaderLeft;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtHeaderCenter;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtHeaderRight;
        private System.Windows.Forms.TextBox txtFooterLeft;
        private System.Windows.Forms.TextBox txtFooterCenter;
        private System.Windows.Forms.TextBox txtFooterRight;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPage;
        private System.Windows.Forms.Button btnPageCount;
        private System.Windows.Forms.Button btnDate;
        private System.Windows.Forms.Button btnTime;
        private System.Windows.Forms.Button btnFileDir;
        private System.Windows.Forms.Button btnFileName;
        private System.Windows.Forms.Label lblCanvasSmallSize;
        private System.Windows.Forms.Label lblCanvasMiddleSize;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabFile;
        private System.Windows.Forms.TabPage tabPrint;
        private System.Windows.Forms.TabPage tabEtc;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numMarginFooter;
        private System.Windows.Forms.NumericUpDown numMarginHeader;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RadioButton btnCanvasMiddleSize;
        private System.Windows.Forms.RadioButton btnCanvasSmallSize;
        private System.Windows.Forms.Label lblCanvasWideSmallSize;
        private System.Windows.Forms.Label lblCanvasWideMiddleSize;
        private System.Windows.Forms.Label lblCanvasWideBigSize;
        private System.Windows.Forms.RadioButton btnCanvasWideBigSize;
        private System.Windows.Forms.RadioButton btnCanvasWideMiddleSize;
        private System.Windows.Forms.RadioButton btnCanvasWideSmallSize;
        private System.Windows.Forms.Label lblCanvasBigSize;
        private System.Windows.Forms.RadioButton btnCanvasBigSize;
    }
}
