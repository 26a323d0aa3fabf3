/*
 * Runs the settings dialog. The caller builds it, may call InitPrintMode to leave only the print
 * tab, loads values with SetSetting, shows the form, and then reads IsOK, CanvasSize, PrintSetting
 * and UpdateCheck. Each of the six canvas radio buttons carries its Size in Tag. ChangeCanvasSize
 * keeps _canvasSize and the checked button in step, and asks for confirmation before shrinking.
 * The header/footer insert buttons append a placeholder to whichever header/footer text box last
 * had focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using KantanEcomapCore.Config;

namespace KantanEcomapCore
{
    internal partial class SettingForm : Form
    {
        /// <summary>
        /// Target of the insert buttons. It is updated on each text box Enter and starts as
        /// txtHeaderLeft, so clicking an insert button before focusing any box appends to the left
        /// header.
        /// </summary>
        private TextBox _hfTextbox;
        /// <summary>
        /// Becomes true only in btnOK_Click, so Cancel, Esc or the close box all leave it false.
        /// </summary>
        private bool _isOK;
        /// <summary>
        /// The committed canvas size. It is Size.Empty (0×0) until SetSetting runs, and nothing is
        /// smaller than that, so no confirmation can appear before then.
        /// </summary>
        private Size _canvasSize;

        /// <summary>
        /// OKボタンがクリックされたか
        /// </summary>
        public bool IsOK
        {
            get
            {
                return _isOK;
            }
        }

        /// <summary>
        /// キャンバスサイズ
        /// </summary>
        public Size CanvasSize
        {
            get
            {
                return _canvasSize;
            }
        }

        /// <summary>
        /// 印刷設定
        /// </summary>
        public PrintSetting PrintSetting
        {
            get
            {
                // Builds a new object from the current control values on each read. The
                // split-print choice is implied by radRisizePrint being false.
                return new PrintSetting( numMarginTop.Value,
                                         numMarginLeft.Value,
                                         numMarginRight.Value,
                                         numMarginBottom.Value,
                                         numMarginHeader.Value,
                                         numMarginFooter.Value,
                                         radRisizePrint.Checked,
                                         txtHeaderLeft.Text,
                                         txtHeaderCenter.Text,
                                         txtHeaderRight.Text,
                                         txtFooterLeft.Text,
                                         txtFooterCenter.Text,
                                         txtFooterRight.Text );
            }
        }

        /// <summary>
        /// アップデートチェック
        /// </summary>
        public bool UpdateCheck
        {
            get
            {
                return chkUpdateCheck.Checked;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingForm()
        {
            // The label text and the Tags set below need the controls that InitializeComponent
            // creates.
            InitializeComponent();

            //画面ラベル表示
            lblCanvasSmallSize.Text = SysConst.CanvasSmallSize.Width + " × " + SysConst.CanvasSmallSize.Height;
            lblCanvasMiddleSize.Text = SysConst.CanvasMiddleSize.Width + " × " + SysConst.CanvasMiddleSize.Height;
            lblCanvasBigSize.Text = SysConst.CanvasBigSize.Width + " × " + SysConst.CanvasBigSize.Height;

            lblCanvasWideSmallSize.Text = SysConst.CanvasWideSmallSize.Width + " × " + SysConst.CanvasWideSmallSize.Height;
            lblCanvasWideMiddleSize.Text = SysConst.CanvasWideMiddleSize.Width + " × " + SysConst.CanvasWideMiddleSize.Height;
            lblCanvasWideBigSize.Text = SysConst.CanvasWideBigSize.Width + " × " + SysConst.CanvasWideBigSize.Height;

            //キャンバスボタンにサイズを設定
            btnCanvasSmallSize.Tag = SysConst.CanvasSmallSize;
            // ChangeCanvasSize unboxes these Tags with (Size) and compares them to _canvasSize.
            // Each button needs a Size here or the cast throws.
            btnCanvasMiddleSize.Tag = SysConst.CanvasMiddleSize;
            btnCanvasBigSize.Tag = SysConst.CanvasBigSize;

            btnCanvasWideSmallSize.Tag = SysConst.CanvasWideSmallSize;
            btnCanvasWideMiddleSize.Tag = SysConst.CanvasWideMiddleSize;
            btnCanvasWideBigSize.Tag = SysConst.CanvasWideBigSize;
            //ヘッダ・フッタ設定のテキストボックス初期化
            _hfTextbox = txtHeaderLeft;
        }

        /// <summary>
        /// 印刷モードで初期表示する
        /// </summary>
        public void InitPrintMode()
        {
            //不要なタブを削除する
            tab.TabPages.Remove( tab.TabPages["tabFile"] );
            // Removes the pages by the Name keys set in the designer. The controls on them still
            // exist, so CanvasSize and UpdateCheck can still be read.
            tab.TabPages.Remove( tab.TabPages["tabEtc"] );
        }

        /// <summary>
        /// 印刷設定、キャンバスサイズ、その他設定をセットする
        /// </summary>
        /// <param name="canvasSize"></param>
        /// <param name="printSetting"></param>
        /// <param name="updateCheck"></param>
        public void SetSetting( Size canvasSize, PrintSetting printSetting, bool updateCheck )
        {
            //キャンバスサイズ
            _canvasSize = canvasSize;
            // _canvasSize was set to the same value on the line above, so the shrink test finds
            // nothing smaller and loading never prompts. This call only checks the matching
            // button.
            ChangeCanvasSize( canvasSize );

            //印刷設定
            numMarginTop.Value = printSetting.MarginTop;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
            // which the designer leaves at 0..10. Stored margins must lie in that range.
            numMarginLeft.Value = printSetting.MarginLeft;
            numMarginRight.Value = printSetting.MarginRight;
            numMarginBottom.Value = printSetting.MarginBottom;
            numMarginHeader.Value = printSetting.MarginHeader;
            numMarginFooter.Value = printSetting.MarginFooter;
            radRisizePrint.Checked = printSetting.ResizePrint;
            radSplitPrint.Checked = !printSetting.ResizePrint;
            txtHeaderLeft.Text = printSetting.HeaderLeft;
            txtHeaderCenter.Text = printSetting.HeaderCenter;
            txtHeaderRight.Text = printSetting.HeaderRight;
            txtFooterLeft.Text = printSetting.FooterLeft;
            txtFooterCenter.Text = printSetting.FooterCenter;
            txtFooterRight.Text = printSetting.FooterRight;

            //その他設定
            chkUpdateCheck.Checked = updateCheck;
        }

        /// <summary>
        /// キャンバスサイズを変更する
        /// </summary>
        /// <param name="canvasSize"></param>
        private void ChangeCanvasSize( Size canvasSize )
        {
            bool btnChange = false;
            //今までのサイズより小さくするなら確認する
            if( canvasSize.Width < _canvasSize.Width || canvasSize.Height < _canvasSize.Height )
            {
                // The shrink test applies if either side is smaller. For example, going from
                // 1200×700 to 1000×800 asks, even though the height grows. Answering no sets
                // btnChange, which keeps the old size.
                if( !Msgs.ShowConfirmCanvasResize() == true )
                {
                    btnChange = true;
                }
            }
            if( ! btnChange )
            {
                _canvasSize = canvasSize;
            }

            // By now a click has already checked the new radio button. Re-checking the button
            // whose Tag equals the kept size puts the selection back when the user declined. If no
            // Tag matches, nothing is checked here.
            canvasSize = _canvasSize;
            RadioButton[] buttons =
                { btnCanvasSmallSize, btnCanvasMiddleSize, btnCanvasBigSize,
                  btnCanvasWideSmallSize, btnCanvasWideMiddleSize, btnCanvasWideBigSize  };
            foreach ( RadioButton rb in buttons )
            {
                if( (Size) rb.Tag == canvasSize )
                {
                    rb.Checked = true;
                }
            }
        }

        /// <summary>
        /// キャンバスサイズボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCanvasSize_Click( object sender, EventArgs e )
        {
            RadioButton rb = ( RadioButton ) sender;
            ChangeCanvasSize( (Size) rb.Tag );
        }

        /// <summary>
        /// ヘッダフッタテキストボックスフォーカスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHeaderFooter_Enter( object sender, EventArgs e )
        {
            _hfTextbox = ( TextBox ) sender;
        }

        /// <summary>
        /// ヘッダフッタ挿入ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHeaderFooter_Click( object sender, EventArgs e )
        {
            // Stays empty if the sender is none of the six buttons, so the text is then unchanged.
            string addStr = "";
            if( sender == btnPage ) {
                addStr = SysConst.HeaderFooterPage;
            }
            if( sender == btnPageCount ) {
                addStr = SysConst.HeaderFooterPageCount;
            }
            if( sender == btnDate ) {
                addStr = SysConst.HeaderFooterDate;
            }
            if( sender == btnTime ) {
                addStr = SysConst.HeaderFooterTime;
            }
            if( sender == btnFileDir ) {
                addStr = SysConst.HeaderFooterFileDir;
            }
            if( sender == btnFileName ) {
                addStr = SysConst.HeaderFooterFileName;
            }
            // The placeholder always goes at the end of the text, not at the caret. Focus and
            // Select then leave the caret after it.
            _hfTextbox.Text = _hfTextbox.Text  + addStr;
            _hfTextbox.Focus();
            _hfTextbox.Select( _hfTextbox.Text.Length, 0 );
        }

        /// <summary>
        /// 「OK」ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click( object sender, EventArgs e )
        {
            // Set before Close so the caller sees true once ShowDialog returns.
            _isOK = true;
            Close();
        }

        /// <summary>
        /// 「キャンセル」ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click( object sender, EventArgs e )
        {
            // btnCancel also has DialogResult.Cancel and is the form's CancelButton, so Esc ends
            // the dialog too. _isOK stays false either way.
            Close();
        }
    }
}
