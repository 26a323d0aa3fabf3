/*
 * Shows a print preview of one bitmap and prints it, adding paper size, orientation and page
 * setting controls to the stock preview dialog's toolbar. SetData supplies the file path, image
 * and print setting before the form is shown. OnShown then builds a fresh PrintDocument with
 * margins from the setting, hooks PrintPage and fills the toolbar. PrintPage serves both the
 * preview and real printing. On page 1 it works out the drawing area, the header/footer area and
 * the page count, then either scales the image onto one page or tiles it across a grid of pages.
 * Toolbar and settings changes invalidate the preview, so PrintPage runs again from page 1.
 */
using KantanEcomapCore.Config;
using KantanEcomapCore.Properties;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace KantanEcomapCore
{
    /// <summary>
    /// 印刷プレビュー専用フォーム
    /// </summary>
    class PrintPreviewFrom : PrintPreviewDialog
    {
        /// <summary>
        /// Created with the form but filled only in InitToolStrip; its handler is hooked after the
        /// default choice is set.
        /// </summary>
        private ToolStripComboBox _printSizeCmb = new ToolStripComboBox();
        private ToolStripComboBox _paperLandscape = new ToolStripComboBox();
        /// <summary>
        /// Used for all six header and footer texts.
        /// </summary>
        private Font _font = new Font("MS UI Gothic", 12);

        /// <summary>
        /// Becomes true only when the settings dialog returns OK, telling callers that PrintSetting
        /// has been replaced.
        /// </summary>
        private bool _isPrintSettingOK;
        public bool IsPrintSettingOK { get { return _isPrintSettingOK; } }

        private PrintSetting _printSetting;
        public PrintSetting PrintSetting { get { return _printSetting; } }

        private string _file;
        private Bitmap _img;
        /// <summary>
        /// Area for the image inside the margins, in the page units of PrintPageEventArgs
        /// (hundredths of an inch). It is computed only on page 1 and reused for later pages.
        /// </summary>
        private Rectangle _bounds;
        /// <summary>
        /// Single box shared by headers (aligned to its top) and footers (aligned to its bottom).
        /// </summary>
        private Rectangle _hfBounds;
        /// <summary>
        /// Fixed on page 1, so every page of one run shows the same date and time.
        /// </summary>
        private DateTime _now;
        /// <summary>
        /// 1-based page counter kept between PrintPage calls; it wraps back to 1 after the last
        /// page.
        /// </summary>
        private int _page = 1;
        private int _col;
        private int _row;
        private int _pageCount;
        /// <summary>
        /// True only while Document.Print runs from the print button, so PrintPage can tell real
        /// printing from preview.
        /// </summary>
        private bool _print;

        public PrintPreviewFrom()
        {
            this.Icon = Resources.logoicon;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimumSize = new Size(1000, 740);
            this.Size = MinimumSize;
        }

        /// <summary>
        /// Must be called before the form is shown, because OnShown and PrintPage read these
        /// fields.
        /// </summary>
        public void SetData( string file,Bitmap img, PrintSetting printSetting)
        {
            _file = file;
            _img = img;
            _printSetting = printSetting;
        }

        private string MakeHeaderFooter(string text )
        {
            return text.Replace(SysConst.HeaderFooterPage, _page.ToString())
                .Replace(SysConst.HeaderFooterPageCount, _pageCount.ToString())
                .Replace(SysConst.HeaderFooterDate, _now.ToString("yyyy/MM/dd"))
                .Replace(SysConst.HeaderFooterTime, _now.ToString("HH:mm"))
                .Replace(SysConst.HeaderFooterFileDir, Path.GetDirectoryName(_file)+"\\")
                .Replace(SysConst.HeaderFooterFileName, Path.GetFileName(_file));
        }

        /// <summary>
        /// The text is placed in the whole _hfBounds box, so vAlign Near puts it at the header line
        /// and Far at the footer line.
        /// </summary>
        private void DrawHeaderFooter(Graphics g, string text,StringAlignment hAlign, StringAlignment vAlign)
        {
            using (var sf = new StringFormat())
            {
                sf.Alignment = hAlign;
                sf.LineAlignment = vAlign;
                g.DrawString(MakeHeaderFooter(text), _font, Brushes.Black, _hfBounds, sf);
            }
        }

        /// <summary>
        /// ｃｍを1/100インチに変換
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        private int GetMargin(decimal cm)
        {
            // Divides centimetres by 2.54 and keeps hundredths. Example: 2.0 cm gives 2 / 2.54 *
            // 100 = 78.74, which truncates to 78.
            return (int)(cm / 2.54m * 100);
        }

        /// <summary>
        /// The Margins constructor takes left, right, top, bottom in that order.
        /// </summary>
        private Margins GetMargins()
        {
            return new Margins(GetMargin(_printSetting.MarginLeft),
                GetMargin(_printSetting.MarginRight),
                GetMargin(_printSetting.MarginTop),
                GetMargin(_printSetting.MarginBottom));
        }

        /// <summary>
        /// ツールバー関連の設定
        /// </summary>
        private void InitToolStrip()
        {
            ToolStrip toolStrip = null;

            // The toolbar is found by scanning the dialog's own controls. If none is found,
            // one is added.
            foreach (Control ctl in Controls)
            {
                if (ctl is ToolStrip)
                {
                    toolStrip = (ToolStrip)ctl;
                }
            }
            if (toolStrip == null)
            {
                // Mono's dialog has a ToolBar instead: a strip with a print button of its own
                // takes the place of the missing one.
                toolStrip = new ToolStrip();
                toolStrip.Items.Add(new ToolStripButton("印刷"));
                Controls.Add(toolStrip);
                // Mono places the preview by position under its own ToolBar only; docked last to
                // fill, it starts below both bars.
                PrintPreviewControl.Dock = DockStyle.Fill;
                PrintPreviewControl.BringToFront();
            }
            toolStrip.Height = 30;
            int idx = 0;
            // The first item is taken as the stock print button; a copy with the same text and
            // image replaces it, so the stock button's action no longer runs and the copy opens a
            // print dialog instead.
            var printBtn = toolStrip.Items[idx];
            var btn = new ToolStripButton(printBtn.Text, printBtn.Image);
            btn.MouseDown += PrintBtn_MouseDown;
            toolStrip.Items.RemoveAt(0);
            toolStrip.Items.Insert(idx++, btn);
            toolStrip.Items.Insert(idx++, new ToolStripSeparator());

            //用紙サイズ
            var printSizeLbl = new ToolStripLabel();
            printSizeLbl.Text = "用紙サイズ";
            toolStrip.Items.Insert(idx++, printSizeLbl);
            _printSizeCmb.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            string printSizeA4 = "";
            // Lists the paper sizes of the document's current printer, which is why Document must
            // already exist.
            foreach (PaperSize ps in Document.PrinterSettings.PaperSizes)
            {
                _printSizeCmb.Items.Add(ps.PaperName);
                // The first paper name that contains "A4" is chosen as the default, for the
                // document too. If none matches, nothing is selected.
                if (string.IsNullOrEmpty(printSizeA4) && ps.PaperName.Contains("A4"))
                {
                    printSizeA4 = ps.PaperName;
                    Document.DefaultPageSettings.PaperSize = ps;
                }
            }
            _printSizeCmb.SelectedItem = printSizeA4;
            _printSizeCmb.AutoSize = false;
            _printSizeCmb.Width = 200;
            // Hooked after the default is selected, so setting the default does not trigger a
            // preview refresh.
            _printSizeCmb.SelectedIndexChanged += PrintSize_IndexChange;
            toolStrip.Items.Insert(idx++, _printSizeCmb);
            toolStrip.Items.Insert(idx++, new ToolStripSeparator());

            //印刷の向き
            var paperLandscapeLbl = new ToolStripLabel();
            paperLandscapeLbl.Text = "印刷の向き";
            toolStrip.Items.Insert(idx++, paperLandscapeLbl);
            _paperLandscape.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _paperLandscape.Items.Add("縦");
            _paperLandscape.Items.Add("横");
            // Portrait is preselected before the handler is attached, so the document's
            // orientation is left untouched here.
            _paperLandscape.SelectedIndex = 0;
            _paperLandscape.AutoSize = false;
            _paperLandscape.Width = 60;
            _paperLandscape.SelectedIndexChanged += PaperLandscape_IndexChange;
            toolStrip.Items.Insert(idx++, _paperLandscape);
            toolStrip.Items.Insert(idx++, new ToolStripSeparator());
            //ページ設定
            var printSettingBtn = new ToolStripButton("ページ設定");
            printSettingBtn.MouseDown += PrintSettingBtn_MouseDown;
            toolStrip.Items.Insert(idx++, printSettingBtn);
            toolStrip.Items.Insert(idx++, new ToolStripSeparator());
        }

        /// <summary>
        /// 表示時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A new document is made each time the form is shown. InitToolStrip runs after this
            // because it reads this document's printer and page settings.
            Document = new PrintDocument();
            Document.DocumentName = Path.GetFileNameWithoutExtension(_file);
            Document.DefaultPageSettings.Margins = GetMargins();
            Document.PrintPage += PrintPage;
            InitToolStrip();
        }

        /// <summary>
        /// 用紙サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintSize_IndexChange(object sender, EventArgs e)
        {
            string size = (string)_printSizeCmb.SelectedItem;
            // If no paper name matches, the paper size stays as it was; with duplicate names the
            // last match wins.
            foreach (PaperSize ps in Document.PrinterSettings.PaperSizes)
            {
                if (ps.PaperName == size)
                {
                    Document.DefaultPageSettings.PaperSize = ps;
                }
            }
            PrintPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// 印刷方向変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaperLandscape_IndexChange(object sender, EventArgs e)
        {
            // Index 1 ("横") means landscape; anything else means portrait.
            Document.DefaultPageSettings.Landscape = (string)_paperLandscape.SelectedItem == "横" ? true : false;
            PrintPreviewControl.InvalidatePreview();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                if (_page == 1)
                {
                    // Ceiling rounds the fractional printable area outward to whole page units.
                    Rectangle printBounds = Rectangle.Ceiling(e.PageSettings.PrintableArea);
                    // Mono (CUPS) reports no printable area; the whole page stands in for it there.
                    if (printBounds.IsEmpty) printBounds = e.PageBounds;
                    // While printing for real, the printable area's offset is dropped and only its
                    // size is kept; the preview keeps the offset.
                    printBounds = new Rectangle(_print ? 0 : printBounds.X, _print ? 0 : printBounds.Y, printBounds.Width, printBounds.Height);
                    if (e.PageSettings.Landscape)
                    {
                        // Swaps X with Y and width with height so the area matches the turned
                        // page.
                        printBounds = new Rectangle(printBounds.Y, printBounds.X, printBounds.Height, printBounds.Width);
                    }
                    // Example: printable area 0,0,827,1169 with 78 on every side gives _bounds
                    // 78,78,671,1013.
                    _bounds = new Rectangle(printBounds.X + e.PageSettings.Margins.Left, printBounds.Y + e.PageSettings.Margins.Top,
                        printBounds.Width - e.PageSettings.Margins.Left - e.PageSettings.Margins.Right,
                        printBounds.Height - e.PageSettings.Margins.Top - e.PageSettings.Margins.Bottom);
                    // Uses the page margins horizontally but the header and footer distances
                    // vertically; the intersection clips the box to the printable area.
                    _hfBounds = new Rectangle(printBounds.X + e.PageSettings.Margins.Left, printBounds.Y + GetMargin(_printSetting.MarginHeader),
                        printBounds.Width - e.PageSettings.Margins.Left - e.PageSettings.Margins.Right,
                        printBounds.Height - GetMargin(_printSetting.MarginHeader) - GetMargin(_printSetting.MarginFooter));
                    _hfBounds = Rectangle.Intersect(printBounds, _hfBounds);
                    _now = DateTime.Now;
                    // Stays 1 when the image is resized onto one page.
                    _pageCount = 1;

                    if (!_printSetting.ResizePrint)
                    {
                        // Image pixels are compared one-to-one with page units. Example: a
                        // 2000x1500 image on 671x1013 bounds gives 3 columns (2.98 up) and 2 rows
                        // (1.48 up), so 6 pages.
                        _col = (int)Math.Ceiling((decimal)_img.Width / _bounds.Width);
                        _row = (int)Math.Ceiling((decimal)_img.Height / _bounds.Height);
                        _pageCount = _col * _row;
                    }
                }
                if (_printSetting.ResizePrint)
                {
                    if (_img != null)
                    {
                        // A copy is resized, so _img itself is not changed; the result is drawn at
                        // its own size from the top-left of the bounds.
                        Bitmap bm = new Bitmap(_img);
                        ImgHelper.ResizeImg(ref bm, _bounds.Width, _bounds.Height);
                        e.Graphics.DrawImage(bm, _bounds.Left, _bounds.Top, bm.Width, bm.Height);
                        bm.Dispose();
                    }
                    // Only one page in this mode, and _page never moves from 1.
                    e.HasMorePages = false;
                }
                else
                {
                    if (_img != null)
                    {
                        // Pages run across columns, then down rows. Example with 3 columns: page 5
                        // is index 4, column 1, row 1, source rectangle starting at 671,1013.
                        int page =_page-1;
                        var c = page % _col;
                        var r = page / _col;
                        var srcRect = new Rectangle(c * _bounds.Width, r * _bounds.Height, _bounds.Width, _bounds.Height);
                        // The source slice is given in pixels and stretched into _bounds, so each
                        // image pixel fills one page unit.
                        e.Graphics.DrawImage(_img, _bounds, srcRect, GraphicsUnit.Pixel);
                    }
                    // After the last page the job ends and the counter returns to 1, so the next
                    // preview redraw or print recomputes bounds and count.
                    e.HasMorePages = _page == _pageCount ? false : true;
                    _page = _page == _pageCount ? 1 : _page + 1;
                }
                // Headers and footers are drawn after the image, on every page and in both modes.
                DrawHeaderFooter(e.Graphics, _printSetting.HeaderLeft, StringAlignment.Near, StringAlignment.Near);
                DrawHeaderFooter(e.Graphics, _printSetting.HeaderCenter, StringAlignment.Center, StringAlignment.Near);
                DrawHeaderFooter(e.Graphics, _printSetting.HeaderRight, StringAlignment.Far, StringAlignment.Near);
                DrawHeaderFooter(e.Graphics, _printSetting.FooterLeft, StringAlignment.Near, StringAlignment.Far);
                DrawHeaderFooter(e.Graphics, _printSetting.FooterCenter, StringAlignment.Center, StringAlignment.Far);
                DrawHeaderFooter(e.Graphics, _printSetting.FooterRight, StringAlignment.Far, StringAlignment.Far);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user instead of being rethrown out of the
                // print event.
                Logger.Write(Logger.Lv.Error, "システムエラーが発生しました。 " + ex.Message);
                Msgs.ShowErrorPrint2();
            }
        }

        private void PrintBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // Reacts only to the left mouse button.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            using (var printDialog = new PrintDialog())
            {
                printDialog.UseEXDialog = true;
                // The dialog edits this same document, so the chosen printer and options apply to
                // the print that follows.
                printDialog.Document = Document;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    _print = true;
                    // Mono's preview leaves its own controller on the document; this is the
                    // printer's default one.
                    printDialog.Document.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
                    printDialog.Document.Print();
                    // Reset right after printing, so later preview redraws use the printable
                    // area's offset again.
                    _print = false;
                }
            }
        }

        private void PrintSettingBtn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            using (var settingForm = new SettingForm())
            {
                settingForm.SetSetting(Size.Empty, _printSetting, false);
                settingForm.InitPrintMode();
                // Opened modally; nothing changes unless the form reports OK.
                settingForm.ShowDialog();
                if (settingForm.IsOK)
                {
                    // The new settings, the document's page margins among them, take effect on
                    // the next redraw of the preview.
                    _printSetting = settingForm.PrintSetting;
                    Document.DefaultPageSettings.Margins = GetMargins();
                    _isPrintSettingOK = true;
                    PrintPreviewControl.InvalidatePreview();
                }
            }
        }
    }
}
