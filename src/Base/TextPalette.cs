/*
 * A small WinForms palette that collects a text string, a font size from a fixed list and a
 * vertical-writing flag. Its button click is passed on as MakeClick, so the owner can then read
 * ObjectText, FontSize and VerticalWriting. The constructor binds the size list before calling
 * Clear. Clear selects 12 and disables the button, and typing non-empty text enables it again.
 */
using System;
using System.Windows.Forms;

namespace KantanEcomapCore.Base
{
    /// <summary>
    /// オブジェクト編集時のテキストパーツ用パレットコントロールです。
    /// </summary>
    class TextPalette : UserControl
    {
        /// <summary>
        /// 「文字を作成」ボタンが押された際に発生するイベント。
        /// </summary>
        public event EventHandler MakeClick;

        /// <summary>
        /// オブジェクトで使用する文字列。
        /// </summary>
        public string ObjectText
        {
            get
            {
                return this._txtText.Text;
            }
        }

        /// <summary>
        /// 文字のサイズ。
        /// </summary>
        public float FontSize
        {
            get
            {
                // The unboxing cast works because the bound value column is typed float, and it
                // relies on an item being selected, which Clear sets up by choosing 12.
                return (float)this._cmbSize.SelectedValue;
            }
        }

        /// <summary>
        /// 縦書きモード。
        /// </summary>
        public bool VerticalWriting
        {
            get
            {
                return this._chkVerticalWriting.Checked;
            }
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        public TextPalette()
        {
            // 基本初期化。
            this.InitializeComponent();

            // コンボボックスの上にアイテム入れる君。
            float[] sizes = new float[] { 6, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            var dt = new System.Data.DataTable();
            dt.Columns.Add("text", typeof(string));
            dt.Columns.Add("value", typeof(float));

            foreach (float f in sizes)
            {
                // Each size gives a display row and a value, e.g. 12 becomes the pair "12px" and
                // 12f.
                dt.Rows.Add(f.ToString() + "px", f);
            }

            // コンボボックスにデータ食わせるお前。
            this._cmbSize.DisplayMember = "text";
            this._cmbSize.ValueMember = "value";
            // DisplayMember and ValueMember are set first, so the binding uses the two columns
            // from the start.
            this._cmbSize.DataSource = dt;

            // Clear runs after binding because selecting by SelectedValue needs the rows to be
            // present.
            this.Clear();
        }

        /// <summary>
        /// クリアして初期状態に戻す。
        /// </summary>
        public void Clear()
        {
            // 全部デフォルの値ばら撒いてリセット。
            this._txtText.Text = "";
            // Matches the 12 row in the table, showing "12px".
            this._cmbSize.SelectedValue = 12f;
            this._chkVerticalWriting.Checked = false;
            // Disables the button directly, so Clear leaves it off even when no TextChanged
            // handler runs.
            this._btnMake.Enabled = false;
        }

        /// <summary>
        /// 入力されている文字列が変更された際に発生。
        /// </summary>
        private void _txtText_TextChanged(object sender, EventArgs e)
        {
            // 文字入ってるなら作成ボタン使えるようにしておく。
            this._btnMake.Enabled = !string.IsNullOrEmpty(this._txtText.Text);
        }

        /// <summary>
        /// 「文字を作成」ボタンが押されたら発生。
        /// </summary>
        private void _btnMake_Click(object sender, EventArgs e)
        {
            // メイクイベントを外に丸投げ。
            if (this.MakeClick != null)
            {
                // Sender is the button itself, not this palette.
                this.MakeClick(sender, e);
            }
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkVerticalWriting = new System.Windows.Forms.CheckBox();
            this._cmbSize = new System.Windows.Forms.ComboBox();
            this._btnMake = new System.Windows.Forms.Button();
            this._txtText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _chkVerticalWriting
            // 
            this._chkVerticalWriting.AutoSize = true;
            this._chkVerticalWriting.Location = new System.Drawing.Point(96, 43);
            this._chkVerticalWriting.Name = "_chkVerticalWriting";
            this._chkVerticalWriting.Size = new System.Drawing.Size(71, 20);
            this._chkVerticalWriting.TabIndex = 2;
            this._chkVerticalWriting.Text = "縦書き";
            this._chkVerticalWriting.UseVisualStyleBackColor = true;
            // 
            // _cmbSize
            // 
            this._cmbSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbSize.FormattingEnabled = true;
            this._cmbSize.Location = new System.Drawing.Point(12, 41);
            this._cmbSize.Name = "_cmbSize";
            this._cmbSize.Size = new System.Drawing.Size(78, 24);
            this._cmbSize.TabIndex = 1;
            // 
            // _btnMake
            // 
            this._btnMake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnMake.Location = new System.Drawing.Point(38, 71);
            this._btnMake.Name = "_btnMake";
            this._btnMake.Size = new System.Drawing.Size(104, 31);
            this._btnMake.TabIndex = 3;
            this._btnMake.Text = "文字を作成";
            this._btnMake.UseVisualStyleBackColor = true;
            this._btnMake.Click += new System.EventHandler(this._btnMake_Click);
            // 
            // _txtText
            // 
            this._txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtText.ImeMode = System.Windows.Forms.ImeMode.On;
            this._txtText.Location = new System.Drawing.Point(12, 12);
            this._txtText.MaxLength = 20;
            this._txtText.Name = "_txtText";
            this._txtText.Size = new System.Drawing.Size(155, 23);
            this._txtText.TabIndex = 0;
            this._txtText.TextChanged += new System.EventHandler(this._txtText_TextChanged);
            // 
            // TextPalette
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._chkVerticalWriting);
            this.Controls.Add(this._cmbSize);
            this.Controls.Add(this._btnMake);
            this.Controls.Add(this._txtText);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.MinimumSize = new System.Drawing.Size(180, 112);
            this.Name = "TextPalette";
            this.Size = new System.Drawing.Size(180, 112);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox _chkVerticalWriting;
        private System.Windows.Forms.ComboBox _cmbSize;
        private System.Windows.Forms.Button _btnMake;
        private System.Windows.Forms.TextBox _txtText;
    }
}
