namespace KantanEcomapCore.Base
{
    partial class LinePalette
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._btnMake = new System.Windows.Forms.Button();
            this.grpWidth = new System.Windows.Forms.GroupBox();
            this.radWidthThin = new System.Windows.Forms.RadioButton();
            this.radWidthThick = new System.Windows.Forms.RadioButton();
            this.radWidthNormal = new System.Windows.Forms.RadioButton();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.radTypeSolid = new System.Windows.Forms.RadioButton();
            this.radTypeDashed = new System.Windows.Forms.RadioButton();
            this.radTypeDotted = new System.Windows.Forms.RadioButton();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.radModeFree = new System.Windows.Forms.RadioButton();
            this.radModeRelation = new System.Windows.Forms.RadioButton();
            this.radModeFrame = new System.Windows.Forms.RadioButton();
            this.grpArrow = new System.Windows.Forms.GroupBox();
            this.radArrowBoth = new System.Windows.Forms.RadioButton();
            this.radArrowNone = new System.Windows.Forms.RadioButton();
            this.radArrowEnd = new System.Windows.Forms.RadioButton();
            this.radArrowStart = new System.Windows.Forms.RadioButton();
            this.grpFree = new System.Windows.Forms.GroupBox();
            this.radFreeContinuousCurve = new System.Windows.Forms.RadioButton();
            this.radFreeContinuousStraight = new System.Windows.Forms.RadioButton();
            this.radFreeFenceCurve = new System.Windows.Forms.RadioButton();
            this.radFreeFenceStraight = new System.Windows.Forms.RadioButton();
            this.grpFrame = new System.Windows.Forms.GroupBox();
            this.lblFrame = new System.Windows.Forms.Label();
            this.radFrameSquareSmall = new System.Windows.Forms.RadioButton();
            this.radFrameSquareLarge = new System.Windows.Forms.RadioButton();
            this.radFrameSquareMedium = new System.Windows.Forms.RadioButton();
            this.radFrameEllipseSmall = new System.Windows.Forms.RadioButton();
            this.radFrameEllipseLarge = new System.Windows.Forms.RadioButton();
            this.radFrameEllipseMedium = new System.Windows.Forms.RadioButton();
            this.radFrameEllipse = new System.Windows.Forms.RadioButton();
            this.radFrameSquare = new System.Windows.Forms.RadioButton();
            this.grpRelation = new System.Windows.Forms.GroupBox();
            this.radRelation4 = new System.Windows.Forms.RadioButton();
            this.radRelation6 = new System.Windows.Forms.RadioButton();
            this.radRelation5 = new System.Windows.Forms.RadioButton();
            this.radRelation1 = new System.Windows.Forms.RadioButton();
            this.radRelation3 = new System.Windows.Forms.RadioButton();
            this.radRelation2 = new System.Windows.Forms.RadioButton();
            this.grpWidth.SuspendLayout();
            this.grpType.SuspendLayout();
            this.grpMode.SuspendLayout();
            this.grpArrow.SuspendLayout();
            this.grpFree.SuspendLayout();
            this.grpFrame.SuspendLayout();
            this.grpRelation.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnMake
            // 
            this._btnMake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnMake.Location = new System.Drawing.Point(26, 413);
            this._btnMake.Name = "_btnMake";
            this._btnMake.Size = new System.Drawing.Size(550, 31);
            this._btnMake.TabIndex = 7;
            this._btnMake.Text = "線を作成";
            this._btnMake.UseVisualStyleBackColor = true;
            this._btnMake.Click += new System.EventHandler(this._btnMake_Click);
            // 
            // grpWidth
            // 
            this.grpWidth.Controls.Add(this.radWidthThin);
            this.grpWidth.Controls.Add(this.radWidthThick);
            this.grpWidth.Controls.Add(this.radWidthNormal);
            this.grpWidth.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpWidth.Location = new System.Drawing.Point(3, 289);
            this.grpWidth.Name = "grpWidth";
            this.grpWidth.Size = new System.Drawing.Size(174, 56);
            this.grpWidth.TabIndex = 5;
            this.grpWidth.TabStop = false;
            this.grpWidth.Text = "線の太さ";
            // 
            // radWidthThin
            // 
            this.radWidthThin.Appearance = System.Windows.Forms.Appearance.Button;
            this.radWidthThin.BackgroundImage = global::KantanEcomapCore.Properties.Resources.line_width_thin;
            this.radWidthThin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radWidthThin.Location = new System.Drawing.Point(4, 20);
            this.radWidthThin.Margin = new System.Windows.Forms.Padding(1);
            this.radWidthThin.Name = "radWidthThin";
            this.radWidthThin.Size = new System.Drawing.Size(52, 32);
            this.radWidthThin.TabIndex = 0;
            this.radWidthThin.TabStop = true;
            this.radWidthThin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radWidthThin.UseVisualStyleBackColor = true;
            // 
            // radWidthThick
            // 
            this.radWidthThick.Appearance = System.Windows.Forms.Appearance.Button;
            this.radWidthThick.BackgroundImage = global::KantanEcomapCore.Properties.Resources.line_width_thick;
            this.radWidthThick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radWidthThick.Location = new System.Drawing.Point(118, 20);
            this.radWidthThick.Margin = new System.Windows.Forms.Padding(1);
            this.radWidthThick.Name = "radWidthThick";
            this.radWidthThick.Size = new System.Drawing.Size(52, 32);
            this.radWidthThick.TabIndex = 2;
            this.radWidthThick.TabStop = true;
            this.radWidthThick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radWidthThick.UseVisualStyleBackColor = true;
            // 
            // radWidthNormal
            // 
            this.radWidthNormal.Appearance = System.Windows.Forms.Appearance.Button;
            this.radWidthNormal.BackgroundImage = global::KantanEcomapCore.Properties.Resources.line_width_normal;
            this.radWidthNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radWidthNormal.Location = new System.Drawing.Point(61, 20);
            this.radWidthNormal.Margin = new System.Windows.Forms.Padding(1);
            this.radWidthNormal.Name = "radWidthNormal";
            this.radWidthNormal.Size = new System.Drawing.Size(52, 32);
            this.radWidthNormal.TabIndex = 1;
            this.radWidthNormal.TabStop = true;
            this.radWidthNormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radWidthNormal.UseVisualStyleBackColor = true;
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.radTypeSolid);
            this.grpType.Controls.Add(this.radTypeDashed);
            this.grpType.Controls.Add(this.radTypeDotted);
            this.grpType.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpType.Location = new System.Drawing.Point(3, 351);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(174, 56);
            this.grpType.TabIndex = 6;
            this.grpType.TabStop = false;
            this.grpType.Text = "線の種類";
            // 
            // radTypeSolid
            // 
            this.radTypeSolid.Appearance = System.Windows.Forms.Appearance.Button;
            this.radTypeSolid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radTypeSolid.Image = global::KantanEcomapCore.Properties.Resources.line_type_solid;
            this.radTypeSolid.Location = new System.Drawing.Point(4, 20);
            this.radTypeSolid.Margin = new System.Windows.Forms.Padding(1);
            this.radTypeSolid.Name = "radTypeSolid";
            this.radTypeSolid.Size = new System.Drawing.Size(52, 32);
            this.radTypeSolid.TabIndex = 0;
            this.radTypeSolid.TabStop = true;
            this.radTypeSolid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radTypeSolid.UseVisualStyleBackColor = true;
            // 
            // radTypeDashed
            // 
            this.radTypeDashed.Appearance = System.Windows.Forms.Appearance.Button;
            this.radTypeDashed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radTypeDashed.Image = global::KantanEcomapCore.Properties.Resources.line_type_dashed;
            this.radTypeDashed.Location = new System.Drawing.Point(118, 20);
            this.radTypeDashed.Margin = new System.Windows.Forms.Padding(1);
            this.radTypeDashed.Name = "radTypeDashed";
            this.radTypeDashed.Size = new System.Drawing.Size(52, 32);
            this.radTypeDashed.TabIndex = 2;
            this.radTypeDashed.TabStop = true;
            this.radTypeDashed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radTypeDashed.UseVisualStyleBackColor = true;
            // 
            // radTypeDotted
            // 
            this.radTypeDotted.Appearance = System.Windows.Forms.Appearance.Button;
            this.radTypeDotted.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radTypeDotted.Image = global::KantanEcomapCore.Properties.Resources.line_type_dotted;
            this.radTypeDotted.Location = new System.Drawing.Point(61, 20);
            this.radTypeDotted.Margin = new System.Windows.Forms.Padding(1);
            this.radTypeDotted.Name = "radTypeDotted";
            this.radTypeDotted.Size = new System.Drawing.Size(52, 32);
            this.radTypeDotted.TabIndex = 1;
            this.radTypeDotted.TabStop = true;
            this.radTypeDotted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radTypeDotted.UseVisualStyleBackColor = true;
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.radModeFree);
            this.grpMode.Controls.Add(this.radModeRelation);
            this.grpMode.Controls.Add(this.radModeFrame);
            this.grpMode.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpMode.Location = new System.Drawing.Point(3, 3);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(174, 56);
            this.grpMode.TabIndex = 0;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "モード";
            // 
            // radModeFree
            // 
            this.radModeFree.Appearance = System.Windows.Forms.Appearance.Button;
            this.radModeFree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radModeFree.Image = global::KantanEcomapCore.Properties.Resources.line_free_continuous_curve;
            this.radModeFree.Location = new System.Drawing.Point(4, 20);
            this.radModeFree.Margin = new System.Windows.Forms.Padding(1);
            this.radModeFree.Name = "radModeFree";
            this.radModeFree.Size = new System.Drawing.Size(52, 32);
            this.radModeFree.TabIndex = 0;
            this.radModeFree.TabStop = true;
            this.radModeFree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radModeFree.UseVisualStyleBackColor = true;
            this.radModeFree.CheckedChanged += new System.EventHandler(this.radMode_CheckedChanged);
            // 
            // radModeRelation
            // 
            this.radModeRelation.Appearance = System.Windows.Forms.Appearance.Button;
            this.radModeRelation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radModeRelation.Image = global::KantanEcomapCore.Properties.Resources.line_arrow_both;
            this.radModeRelation.Location = new System.Drawing.Point(118, 20);
            this.radModeRelation.Margin = new System.Windows.Forms.Padding(1);
            this.radModeRelation.Name = "radModeRelation";
            this.radModeRelation.Size = new System.Drawing.Size(52, 32);
            this.radModeRelation.TabIndex = 2;
            this.radModeRelation.TabStop = true;
            this.radModeRelation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radModeRelation.UseVisualStyleBackColor = true;
            this.radModeRelation.CheckedChanged += new System.EventHandler(this.radMode_CheckedChanged);
            // 
            // radModeFrame
            // 
            this.radModeFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.radModeFrame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radModeFrame.Image = global::KantanEcomapCore.Properties.Resources.line_frame_square_large;
            this.radModeFrame.Location = new System.Drawing.Point(61, 20);
            this.radModeFrame.Margin = new System.Windows.Forms.Padding(1);
            this.radModeFrame.Name = "radModeFrame";
            this.radModeFrame.Size = new System.Drawing.Size(52, 32);
            this.radModeFrame.TabIndex = 1;
            this.radModeFrame.TabStop = true;
            this.radModeFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radModeFrame.UseVisualStyleBackColor = true;
            this.radModeFrame.CheckedChanged += new System.EventHandler(this.radMode_CheckedChanged);
            // 
            // grpArrow
            // 
            this.grpArrow.Controls.Add(this.radArrowBoth);
            this.grpArrow.Controls.Add(this.radArrowNone);
            this.grpArrow.Controls.Add(this.radArrowEnd);
            this.grpArrow.Controls.Add(this.radArrowStart);
            this.grpArrow.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpArrow.Location = new System.Drawing.Point(363, 194);
            this.grpArrow.Name = "grpArrow";
            this.grpArrow.Size = new System.Drawing.Size(174, 89);
            this.grpArrow.TabIndex = 4;
            this.grpArrow.TabStop = false;
            this.grpArrow.Text = "矢印";
            // 
            // radArrowBoth
            // 
            this.radArrowBoth.Appearance = System.Windows.Forms.Appearance.Button;
            this.radArrowBoth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radArrowBoth.Image = global::KantanEcomapCore.Properties.Resources.line_arrow_both;
            this.radArrowBoth.Location = new System.Drawing.Point(90, 19);
            this.radArrowBoth.Margin = new System.Windows.Forms.Padding(1);
            this.radArrowBoth.Name = "radArrowBoth";
            this.radArrowBoth.Size = new System.Drawing.Size(80, 32);
            this.radArrowBoth.TabIndex = 1;
            this.radArrowBoth.TabStop = true;
            this.radArrowBoth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radArrowBoth.UseVisualStyleBackColor = true;
            // 
            // radArrowNone
            // 
            this.radArrowNone.Appearance = System.Windows.Forms.Appearance.Button;
            this.radArrowNone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radArrowNone.Image = global::KantanEcomapCore.Properties.Resources.line_arrow_none;
            this.radArrowNone.Location = new System.Drawing.Point(4, 19);
            this.radArrowNone.Margin = new System.Windows.Forms.Padding(1);
            this.radArrowNone.Name = "radArrowNone";
            this.radArrowNone.Size = new System.Drawing.Size(80, 32);
            this.radArrowNone.TabIndex = 0;
            this.radArrowNone.TabStop = true;
            this.radArrowNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radArrowNone.UseVisualStyleBackColor = true;
            // 
            // radArrowEnd
            // 
            this.radArrowEnd.Appearance = System.Windows.Forms.Appearance.Button;
            this.radArrowEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radArrowEnd.Image = global::KantanEcomapCore.Properties.Resources.line_arrow_end;
            this.radArrowEnd.Location = new System.Drawing.Point(90, 53);
            this.radArrowEnd.Margin = new System.Windows.Forms.Padding(1);
            this.radArrowEnd.Name = "radArrowEnd";
            this.radArrowEnd.Size = new System.Drawing.Size(80, 32);
            this.radArrowEnd.TabIndex = 3;
            this.radArrowEnd.TabStop = true;
            this.radArrowEnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radArrowEnd.UseVisualStyleBackColor = true;
            // 
            // radArrowStart
            // 
            this.radArrowStart.Appearance = System.Windows.Forms.Appearance.Button;
            this.radArrowStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radArrowStart.Image = global::KantanEcomapCore.Properties.Resources.line_arrow_start;
            this.radArrowStart.Location = new System.Drawing.Point(4, 53);
            this.radArrowStart.Margin = new System.Windows.Forms.Padding(1);
            this.radArrowStart.Name = "radArrowStart";
            this.radArrowStart.Size = new System.Drawing.Size(80, 32);
            this.radArrowStart.TabIndex = 2;
            this.radArrowStart.TabStop = true;
            this.radArrowStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radArrowStart.UseVisualStyleBackColor = true;
            // 
            // grpFree
            // 
            this.grpFree.Controls.Add(this.radFreeContinuousCurve);
            this.grpFree.Controls.Add(this.radFreeContinuousStraight);
            this.grpFree.Controls.Add(this.radFreeFenceCurve);
            this.grpFree.Controls.Add(this.radFreeFenceStraight);
            this.grpFree.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpFree.Location = new System.Drawing.Point(3, 65);
            this.grpFree.Name = "grpFree";
            this.grpFree.Size = new System.Drawing.Size(174, 218);
            this.grpFree.TabIndex = 1;
            this.grpFree.TabStop = false;
            this.grpFree.Text = "自由線";
            // 
            // radFreeContinuousCurve
            // 
            this.radFreeContinuousCurve.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFreeContinuousCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFreeContinuousCurve.Image = global::KantanEcomapCore.Properties.Resources.line_free_continuous_curve;
            this.radFreeContinuousCurve.Location = new System.Drawing.Point(90, 19);
            this.radFreeContinuousCurve.Margin = new System.Windows.Forms.Padding(1);
            this.radFreeContinuousCurve.Name = "radFreeContinuousCurve";
            this.radFreeContinuousCurve.Size = new System.Drawing.Size(80, 32);
            this.radFreeContinuousCurve.TabIndex = 1;
            this.radFreeContinuousCurve.TabStop = true;
            this.radFreeContinuousCurve.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFreeContinuousCurve.UseVisualStyleBackColor = true;
            // 
            // radFreeContinuousStraight
            // 
            this.radFreeContinuousStraight.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFreeContinuousStraight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFreeContinuousStraight.Image = global::KantanEcomapCore.Properties.Resources.line_free_continuous_straight;
            this.radFreeContinuousStraight.Location = new System.Drawing.Point(90, 53);
            this.radFreeContinuousStraight.Margin = new System.Windows.Forms.Padding(1);
            this.radFreeContinuousStraight.Name = "radFreeContinuousStraight";
            this.radFreeContinuousStraight.Size = new System.Drawing.Size(80, 32);
            this.radFreeContinuousStraight.TabIndex = 3;
            this.radFreeContinuousStraight.TabStop = true;
            this.radFreeContinuousStraight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFreeContinuousStraight.UseVisualStyleBackColor = true;
            // 
            // radFreeFenceCurve
            // 
            this.radFreeFenceCurve.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFreeFenceCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFreeFenceCurve.Image = global::KantanEcomapCore.Properties.Resources.line_free_fence_curve;
            this.radFreeFenceCurve.Location = new System.Drawing.Point(4, 19);
            this.radFreeFenceCurve.Margin = new System.Windows.Forms.Padding(1);
            this.radFreeFenceCurve.Name = "radFreeFenceCurve";
            this.radFreeFenceCurve.Size = new System.Drawing.Size(80, 32);
            this.radFreeFenceCurve.TabIndex = 0;
            this.radFreeFenceCurve.TabStop = true;
            this.radFreeFenceCurve.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFreeFenceCurve.UseVisualStyleBackColor = true;
            // 
            // radFreeFenceStraight
            // 
            this.radFreeFenceStraight.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFreeFenceStraight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFreeFenceStraight.Image = global::KantanEcomapCore.Properties.Resources.line_free_fence_straight;
            this.radFreeFenceStraight.Location = new System.Drawing.Point(4, 53);
            this.radFreeFenceStraight.Margin = new System.Windows.Forms.Padding(1);
            this.radFreeFenceStraight.Name = "radFreeFenceStraight";
            this.radFreeFenceStraight.Size = new System.Drawing.Size(80, 32);
            this.radFreeFenceStraight.TabIndex = 2;
            this.radFreeFenceStraight.TabStop = true;
            this.radFreeFenceStraight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFreeFenceStraight.UseVisualStyleBackColor = true;
            // 
            // grpFrame
            // 
            this.grpFrame.Controls.Add(this.lblFrame);
            this.grpFrame.Controls.Add(this.radFrameSquareSmall);
            this.grpFrame.Controls.Add(this.radFrameSquareLarge);
            this.grpFrame.Controls.Add(this.radFrameSquareMedium);
            this.grpFrame.Controls.Add(this.radFrameEllipseSmall);
            this.grpFrame.Controls.Add(this.radFrameEllipseLarge);
            this.grpFrame.Controls.Add(this.radFrameEllipseMedium);
            this.grpFrame.Controls.Add(this.radFrameEllipse);
            this.grpFrame.Controls.Add(this.radFrameSquare);
            this.grpFrame.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpFrame.Location = new System.Drawing.Point(183, 65);
            this.grpFrame.Name = "grpFrame";
            this.grpFrame.Size = new System.Drawing.Size(174, 218);
            this.grpFrame.TabIndex = 2;
            this.grpFrame.TabStop = false;
            this.grpFrame.Text = "枠線";
            // 
            // lblFrame
            // 
            this.lblFrame.AutoSize = true;
            this.lblFrame.Location = new System.Drawing.Point(5, 67);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(77, 15);
            this.lblFrame.TabIndex = 2;
            this.lblFrame.Text = "固定サイズ";
            // 
            // radFrameSquareSmall
            // 
            this.radFrameSquareSmall.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameSquareSmall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameSquareSmall.Image = global::KantanEcomapCore.Properties.Resources.line_frame_square_small;
            this.radFrameSquareSmall.Location = new System.Drawing.Point(4, 118);
            this.radFrameSquareSmall.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameSquareSmall.Name = "radFrameSquareSmall";
            this.radFrameSquareSmall.Size = new System.Drawing.Size(52, 32);
            this.radFrameSquareSmall.TabIndex = 6;
            this.radFrameSquareSmall.TabStop = true;
            this.radFrameSquareSmall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameSquareSmall.UseVisualStyleBackColor = true;
            // 
            // radFrameSquareLarge
            // 
            this.radFrameSquareLarge.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameSquareLarge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameSquareLarge.Image = global::KantanEcomapCore.Properties.Resources.line_frame_square_large;
            this.radFrameSquareLarge.Location = new System.Drawing.Point(118, 118);
            this.radFrameSquareLarge.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameSquareLarge.Name = "radFrameSquareLarge";
            this.radFrameSquareLarge.Size = new System.Drawing.Size(52, 32);
            this.radFrameSquareLarge.TabIndex = 8;
            this.radFrameSquareLarge.TabStop = true;
            this.radFrameSquareLarge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameSquareLarge.UseVisualStyleBackColor = true;
            // 
            // radFrameSquareMedium
            // 
            this.radFrameSquareMedium.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameSquareMedium.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameSquareMedium.Image = global::KantanEcomapCore.Properties.Resources.line_frame_square_medium;
            this.radFrameSquareMedium.Location = new System.Drawing.Point(61, 118);
            this.radFrameSquareMedium.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameSquareMedium.Name = "radFrameSquareMedium";
            this.radFrameSquareMedium.Size = new System.Drawing.Size(52, 32);
            this.radFrameSquareMedium.TabIndex = 7;
            this.radFrameSquareMedium.TabStop = true;
            this.radFrameSquareMedium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameSquareMedium.UseVisualStyleBackColor = true;
            // 
            // radFrameEllipseSmall
            // 
            this.radFrameEllipseSmall.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameEllipseSmall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameEllipseSmall.Image = global::KantanEcomapCore.Properties.Resources.line_frame_ellipse_small;
            this.radFrameEllipseSmall.Location = new System.Drawing.Point(4, 84);
            this.radFrameEllipseSmall.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameEllipseSmall.Name = "radFrameEllipseSmall";
            this.radFrameEllipseSmall.Size = new System.Drawing.Size(52, 32);
            this.radFrameEllipseSmall.TabIndex = 3;
            this.radFrameEllipseSmall.TabStop = true;
            this.radFrameEllipseSmall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameEllipseSmall.UseVisualStyleBackColor = true;
            // 
            // radFrameEllipseLarge
            // 
            this.radFrameEllipseLarge.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameEllipseLarge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameEllipseLarge.Image = global::KantanEcomapCore.Properties.Resources.line_frame_ellipse_large;
            this.radFrameEllipseLarge.Location = new System.Drawing.Point(118, 84);
            this.radFrameEllipseLarge.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameEllipseLarge.Name = "radFrameEllipseLarge";
            this.radFrameEllipseLarge.Size = new System.Drawing.Size(52, 32);
            this.radFrameEllipseLarge.TabIndex = 5;
            this.radFrameEllipseLarge.TabStop = true;
            this.radFrameEllipseLarge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameEllipseLarge.UseVisualStyleBackColor = true;
            // 
            // radFrameEllipseMedium
            // 
            this.radFrameEllipseMedium.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameEllipseMedium.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameEllipseMedium.Image = global::KantanEcomapCore.Properties.Resources.line_frame_ellipse_medium;
            this.radFrameEllipseMedium.Location = new System.Drawing.Point(61, 84);
            this.radFrameEllipseMedium.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameEllipseMedium.Name = "radFrameEllipseMedium";
            this.radFrameEllipseMedium.Size = new System.Drawing.Size(52, 32);
            this.radFrameEllipseMedium.TabIndex = 4;
            this.radFrameEllipseMedium.TabStop = true;
            this.radFrameEllipseMedium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameEllipseMedium.UseVisualStyleBackColor = true;
            // 
            // radFrameEllipse
            // 
            this.radFrameEllipse.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameEllipse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameEllipse.Image = global::KantanEcomapCore.Properties.Resources.line_frame_ellipse_large;
            this.radFrameEllipse.Location = new System.Drawing.Point(4, 19);
            this.radFrameEllipse.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameEllipse.Name = "radFrameEllipse";
            this.radFrameEllipse.Size = new System.Drawing.Size(80, 32);
            this.radFrameEllipse.TabIndex = 0;
            this.radFrameEllipse.TabStop = true;
            this.radFrameEllipse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameEllipse.UseVisualStyleBackColor = true;
            // 
            // radFrameSquare
            // 
            this.radFrameSquare.Appearance = System.Windows.Forms.Appearance.Button;
            this.radFrameSquare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radFrameSquare.Image = global::KantanEcomapCore.Properties.Resources.line_frame_square_large;
            this.radFrameSquare.Location = new System.Drawing.Point(90, 19);
            this.radFrameSquare.Margin = new System.Windows.Forms.Padding(1);
            this.radFrameSquare.Name = "radFrameSquare";
            this.radFrameSquare.Size = new System.Drawing.Size(80, 32);
            this.radFrameSquare.TabIndex = 1;
            this.radFrameSquare.TabStop = true;
            this.radFrameSquare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radFrameSquare.UseVisualStyleBackColor = true;
            // 
            // grpRelation
            // 
            this.grpRelation.Controls.Add(this.radRelation4);
            this.grpRelation.Controls.Add(this.radRelation6);
            this.grpRelation.Controls.Add(this.radRelation5);
            this.grpRelation.Controls.Add(this.radRelation1);
            this.grpRelation.Controls.Add(this.radRelation3);
            this.grpRelation.Controls.Add(this.radRelation2);
            this.grpRelation.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpRelation.Location = new System.Drawing.Point(363, 65);
            this.grpRelation.Name = "grpRelation";
            this.grpRelation.Size = new System.Drawing.Size(174, 123);
            this.grpRelation.TabIndex = 3;
            this.grpRelation.TabStop = false;
            this.grpRelation.Text = "関係線";
            // 
            // radRelation4
            // 
            this.radRelation4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation4.Image = global::KantanEcomapCore.Properties.Resources.line_relation_4;
            this.radRelation4.Location = new System.Drawing.Point(90, 19);
            this.radRelation4.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation4.Name = "radRelation4";
            this.radRelation4.Size = new System.Drawing.Size(80, 32);
            this.radRelation4.TabIndex = 1;
            this.radRelation4.TabStop = true;
            this.radRelation4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation4.UseVisualStyleBackColor = true;
            // 
            // radRelation6
            // 
            this.radRelation6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation6.Image = global::KantanEcomapCore.Properties.Resources.line_relation_6;
            this.radRelation6.Location = new System.Drawing.Point(90, 87);
            this.radRelation6.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation6.Name = "radRelation6";
            this.radRelation6.Size = new System.Drawing.Size(80, 32);
            this.radRelation6.TabIndex = 5;
            this.radRelation6.TabStop = true;
            this.radRelation6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation6.UseVisualStyleBackColor = true;
            // 
            // radRelation5
            // 
            this.radRelation5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation5.Image = global::KantanEcomapCore.Properties.Resources.line_relation_5;
            this.radRelation5.Location = new System.Drawing.Point(90, 53);
            this.radRelation5.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation5.Name = "radRelation5";
            this.radRelation5.Size = new System.Drawing.Size(80, 32);
            this.radRelation5.TabIndex = 3;
            this.radRelation5.TabStop = true;
            this.radRelation5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation5.UseVisualStyleBackColor = true;
            // 
            // radRelation1
            // 
            this.radRelation1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation1.Image = global::KantanEcomapCore.Properties.Resources.line_relation_1;
            this.radRelation1.Location = new System.Drawing.Point(4, 19);
            this.radRelation1.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation1.Name = "radRelation1";
            this.radRelation1.Size = new System.Drawing.Size(80, 32);
            this.radRelation1.TabIndex = 0;
            this.radRelation1.TabStop = true;
            this.radRelation1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation1.UseVisualStyleBackColor = true;
            // 
            // radRelation3
            // 
            this.radRelation3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation3.Image = global::KantanEcomapCore.Properties.Resources.line_relation_3;
            this.radRelation3.Location = new System.Drawing.Point(4, 87);
            this.radRelation3.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation3.Name = "radRelation3";
            this.radRelation3.Size = new System.Drawing.Size(80, 32);
            this.radRelation3.TabIndex = 4;
            this.radRelation3.TabStop = true;
            this.radRelation3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation3.UseVisualStyleBackColor = true;
            // 
            // radRelation2
            // 
            this.radRelation2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radRelation2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radRelation2.Image = global::KantanEcomapCore.Properties.Resources.line_relation_2;
            this.radRelation2.Location = new System.Drawing.Point(4, 53);
            this.radRelation2.Margin = new System.Windows.Forms.Padding(1);
            this.radRelation2.Name = "radRelation2";
            this.radRelation2.Size = new System.Drawing.Size(80, 32);
            this.radRelation2.TabIndex = 2;
            this.radRelation2.TabStop = true;
            this.radRelation2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radRelation2.UseVisualStyleBackColor = true;
            // 
            // LinePalette
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpRelation);
            this.Controls.Add(this.grpFrame);
            this.Controls.Add(this.grpFree);
            this.Controls.Add(this.grpArrow);
            this.Controls.Add(this.grpMode);
            this.Controls.Add(this.grpType);
            this.Controls.Add(this.grpWidth);
            this.Controls.Add(this._btnMake);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "LinePalette";
            this.Size = new System.Drawing.Size(600, 454);
            this.grpWidth.ResumeLayout(false);
            this.grpType.ResumeLayout(false);
            this.grpMode.ResumeLayout(false);
            this.grpArrow.ResumeLayout(false);
            this.grpFree.ResumeLayout(false);
            this.grpFrame.ResumeLayout(false);
            this.grpFrame.PerformLayout();
            this.grpRelation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button _btnMake;
        private System.Windows.Forms.GroupBox grpWidth;
        private System.Windows.Forms.RadioButton radWidthThin;
        private System.Windows.Forms.RadioButton radWidthThick;
        private System.Windows.Forms.RadioButton radWidthNormal;
        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton radTypeSolid;
        private System.Windows.Forms.RadioButton radTypeDashed;
        private System.Windows.Forms.RadioButton radTypeDotted;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.GroupBox grpArrow;
        private System.Windows.Forms.RadioButton radModeFree;
        private System.Windows.Forms.RadioButton radModeRelation;
        private System.Windows.Forms.RadioButton radModeFrame;
        private System.Windows.Forms.GroupBox grpFree;
        private System.Windows.Forms.RadioButton radFreeContinuousCurve;
        private System.Windows.Forms.RadioButton radFreeContinuousStraight;
        private System.Windows.Forms.RadioButton radFreeFenceCurve;
        private System.Windows.Forms.RadioButton radFreeFenceStraight;
        private System.Windows.Forms.GroupBox grpFrame;
        private System.Windows.Forms.RadioButton radFrameEllipse;
        private System.Windows.Forms.RadioButton radFrameSquare;
        private System.Windows.Forms.GroupBox grpRelation;
        private System.Windows.Forms.RadioButton radRelation4;
        private System.Windows.Forms.RadioButton radRelation5;
        private System.Windows.Forms.RadioButton radRelation1;
        private System.Windows.Forms.RadioButton radRelation2;
        private System.Windows.Forms.RadioButton radFrameSquareSmall;
        private System.Windows.Forms.RadioButton radFrameSquareLarge;
        private System.Windows.Forms.RadioButton radFrameSquareMedium;
        private System.Windows.Forms.RadioButton radFrameEllipseSmall;
        private System.Windows.Forms.RadioButton radFrameEllipseLarge;
        private System.Windows.Forms.RadioButton radFrameEllipseMedium;
        private System.Windows.Forms.RadioButton radRelation6;
        private System.Windows.Forms.RadioButton radRelation3;
        private System.Windows.Forms.RadioButton radArrowBoth;
        private System.Windows.Forms.RadioButton radArrowNone;
        private System.Windows.Forms.RadioButton radArrowEnd;
        private System.Windows.Forms.RadioButton radArrowStart;
        private System.Windows.Forms.Label lblFrame;
    }
}
