/*
 * A drawing-option palette where each option is a radio button inside a group box, and each
 * button's Tag holds the value it stands for. The read-only properties turn the checked button's
 * Tag in a group into a typed value through GetCheckedTag. The constructor assigns every Tag,
 * stacks the groups in one narrow column and calls Clear, so every group starts with a checked
 * button. Choosing a mode shows only the matching detail group. ChangeMode locks all options while
 * a line is in progress, and the make button forwards its clicks as MakeClick.
 */
using System;
using System.Windows.Forms;

namespace KantanEcomapCore.Base
{
    /// <summary>
    /// 線引きパレットコントロール
    /// </summary>
    internal partial class LinePalette : UserControl
    {
        /// <summary>
        /// 描画モード
        /// </summary>
        public LineMode LineMode
        {
            // Unboxing to an enum means a null from GetCheckedTag would throw here, so each group
            // must keep one checked button; Clear sets one in every group.
            get { return (LineMode)GetCheckedTag(grpMode); }
        }

        /// <summary>
        /// 描画モード：自由線での線種
        /// </summary>
        public LineFreeType LineFreeType
        {
            get { return (LineFreeType)GetCheckedTag(grpFree); }
        }

        /// <summary>
        /// 描画モード：枠線での線種
        /// </summary>
        public LineFrameType LineFrameType
        {
            get { return (LineFrameType)GetCheckedTag(grpFrame); }
        }

        /// <summary>
        /// 描画モード：関係線での線種
        /// </summary>
        public LineRelationType LineRelationType
        {
            get { return (LineRelationType)GetCheckedTag(grpRelation); }
        }

        /// <summary>
        /// 描画モード：関係線・枠線での矢印指定
        /// </summary>
        public LineArrow LineArrow
        {
            get { return (LineArrow)GetCheckedTag(grpArrow); }
        }

        /// <summary>
        /// 線の太さ
        /// </summary>
        public int LineWidth
        {
            // The width Tags are boxed ints 1, 3 and 5, so checking radWidthNormal yields 3.
            get { return (int)GetCheckedTag(grpWidth); }
        }

        /// <summary>
        /// 線の種別
        /// </summary>
        public LineType LineType
        {
            get { return (LineType)GetCheckedTag(grpType); }
        }

        /// <summary>
        /// 作成ボタンクリック時イベント
        /// </summary>
        public event EventHandler MakeClick;

        /// <summary>
        /// 初期化します。
        /// </summary>
        public LinePalette()
        {
            InitializeComponent();

            // Shrinks the control to one column, although the designer lays it out 600 wide.
            this.Width = 180;
            this.grpFree.Visible = false;
            this.grpFrame.Visible = false;
            this.grpRelation.Visible = false;
            this.grpArrow.Visible = false;

            // Moves the detail groups to the free-line group's column, so grpFrame goes from x 183
            // to x 3. The arrow group already sits below the relation group, so only their Left
            // has to change.
            this.grpFrame.Left = this.grpFree.Left;
            this.grpRelation.Left = this.grpFree.Left;
            this.grpArrow.Left = this.grpFree.Left;

            // These Tags are what the public properties read back, so each button must get a value
            // of the type its property casts to.
            this.radModeFree.Tag = LineMode.Free;
            this.radModeFrame.Tag = LineMode.Frame;
            this.radModeRelation.Tag = LineMode.Relation;

            this.radFreeFenceCurve.Tag = LineFreeType.FenceCurve;
            this.radFreeFenceStraight.Tag = LineFreeType.FenceStraight;
            this.radFreeContinuousCurve.Tag = LineFreeType.ContinuousCurve;
            this.radFreeContinuousStraight.Tag = LineFreeType.ContinuousStraight;

            this.radFrameEllipse.Tag = LineFrameType.Ellipse;
            this.radFrameEllipseSmall.Tag = LineFrameType.EllipseSmall;
            this.radFrameEllipseMedium.Tag = LineFrameType.EllipseMedium;
            this.radFrameEllipseLarge.Tag = LineFrameType.EllipseLarge;
            this.radFrameSquare.Tag = LineFrameType.Square;
            this.radFrameSquareSmall.Tag = LineFrameType.SquareSmall;
            this.radFrameSquareMedium.Tag = LineFrameType.SquareMedium;
            this.radFrameSquareLarge.Tag = LineFrameType.SquareLarge;

            this.radRelation1.Tag = LineRelationType.Relation1;
            this.radRelation2.Tag = LineRelationType.Relation2;
            this.radRelation3.Tag = LineRelationType.Relation3;
            this.radRelation4.Tag = LineRelationType.Relation4;
            this.radRelation5.Tag = LineRelationType.Relation5;
            this.radRelation6.Tag = LineRelationType.Relation6;

            this.radArrowNone.Tag = LineArrow.None;
            this.radArrowBoth.Tag = LineArrow.Both;
            this.radArrowStart.Tag = LineArrow.Start;
            this.radArrowEnd.Tag = LineArrow.End;

            this.radWidthThin.Tag = 1;
            this.radWidthNormal.Tag = 3;
            this.radWidthThick.Tag = 5;

            this.radTypeSolid.Tag = LineType.Solid;
            this.radTypeDotted.Tag = LineType.Dotted;
            this.radTypeDashed.Tag = LineType.Dashed;

            // Checking radModeFree raises radMode_CheckedChanged, which makes grpFree visible
            // again after the hiding above.
            this.Clear();
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        public void Clear()
        {
            // One button per group, covering all seven groups, so that no property read meets a
            // group with nothing checked.
            this.radModeFree.Checked = true;
            this.radFreeFenceCurve.Checked = true;
            this.radFrameEllipse.Checked = true;
            this.radRelation1.Checked = true;
            this.radArrowNone.Checked = true;

            this.radWidthThin.Checked = true;
            this.radTypeSolid.Checked = true;
        }

        /// <summary>
        /// 描画モードを変更します。
        /// </summary>
        /// <param name="cancelMode">描画中自体の切替えの場合はtrue</param>
        public void ChangeMode(bool cancelMode)
        {
            // Passing true disables every option group but not the make button, which stays usable
            // and is relabelled as a cancel button. Passing false restores both.
            this.grpWidth.Enabled = !cancelMode;
            this.grpType.Enabled = !cancelMode;

            this.grpMode.Enabled = !cancelMode;
            this.grpFree.Enabled = !cancelMode;
            this.grpFrame.Enabled = !cancelMode;
            this.grpRelation.Enabled = !cancelMode;
            this.grpArrow.Enabled = !cancelMode;

            // 作成ボタンの文言を編集する
            this._btnMake.Text = cancelMode ? "キャンセル" : "線を作成";
        }

        /// <summary>
        /// グループに含まれたラジオボタンの指定のあるデータを取得します。
        /// </summary>
        /// <param name="grp">グループ</param>
        /// <returns>指定されたデータ</returns>
        private object GetCheckedTag(GroupBox grp)
        {
            // Only direct children are searched, and the type test skips lblFrame in the frame
            // group. The first checked radio button wins.
            foreach (Control g in grp.Controls)
            {
                if (g is RadioButton && ((RadioButton)g).Checked)
                {
                    return g.Tag;
                }
            }
            // This is reached when no radio button in the group is checked.
            return null;
        }

        /// <summary>
        /// モード変更
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">パラメータ</param>
        private void radMode_CheckedChanged(object sender, EventArgs e)
        {
            // Each mode radio button is wired to this handler, so it runs for both the button that
            // was unchecked and the one that was checked. The arrow group is shown only together
            // with the relation group.
            this.grpFree.Visible = this.radModeFree.Checked;
            this.grpFrame.Visible = this.radModeFrame.Checked;
            this.grpRelation.Visible = this.radModeRelation.Checked;
            this.grpArrow.Visible = this.radModeRelation.Checked;
        }

        /// <summary>
        /// 作成ボタンクリック
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">パラメータ</param>
        private void _btnMake_Click(object sender, EventArgs e)
        {
            // With no subscribers the click is ignored. Listeners receive the button itself as
            // sender.
            if (this.MakeClick != null)
            {
                this.MakeClick(sender, e);
            }
        }
    }
}
