/*
 * Tests the print preview, tiled and fitted printing, the header and footer tokens, and the
 * settings dialog that resizes the canvas and writes the update-check option. The preview test
 * opens its dialogs in a fixed order: preview, then settings, then the final message. It collects
 * values into `seen` in that order, so each index matches one step. Private fields and methods are
 * reached through `Ui` helpers and reflection. The settings test restores the user config file
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using KantanEcomapCore.Config;
using KantanEcomapCore.Save;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J14, J15: the print preview, printing, and the settings dialog.</summary>
    public class PrintTests
    {
        /// <summary>
        /// Printed PDFs are counted in this folder under the user's Personal folder; a rise in the
        /// count shows a print job finished.
        /// </summary>
        private static readonly string PdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");

        /// <summary>
        /// A missing folder counts as zero, so the first PDF written there still shows as one more.
        /// </summary>
        private static int Pdfs() => Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf").Length : 0;

        private static void Press(ToolStrip strip, Func<ToolStripItem, bool> match)
        {
            // A `ToolStripItem` has no public way to press it, so its protected `OnMouseDown` is
            // called with a left-button event.
            Ui.Call(strip.Items.Cast<ToolStripItem>().First(match), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        [Fact]
        public void ThePreviewTakesPaperOrientationAndPageSettingsAndPrintsAPdf()
        {
            using (var editor = new Editor())
            {
                editor.MakeText("印刷");
                // Edit status is cleared so that the check at the end shows the print flow set it
                // again.
                editor.Canvas.EditStatus = false;
                int pdfs = Pdfs();
                var seen = new List<object>();
                bool covered = true;

                // Three handlers answer, in order, the preview form, the settings dialog opened
                // from the preview, and the closing OK message; this gives the three entries
                // counted afterwards.
                Modals modals = Modals.Run(() => editor.Press("btnPrint"),
                    preview =>
                    {
                        var frm = (PrintPreviewFrom)preview;
                        Control page = frm.PrintPreviewControl;
                        // `covered` is true if any other control on the preview form overlaps the
                        // preview area.
                        covered = frm.Controls.Cast<Control>().Any(c => c != page && c.Bounds.IntersectsWith(page.Bounds));
                        var paper = Ui.Field<ToolStripComboBox>(frm, "_printSizeCmb");
                        // The paper list is filled after the form appears, so the test waits up to
                        // 10 for it before reading `Items`.
                        Ui.WaitFor(() => paper.Items.Count > 0, 10);
                        seen.Add(paper.Items.Count);
                        seen.Add(paper.SelectedItem);
                        // Index 1 of the orientation box sets the document to landscape, which
                        // `seen[2]` records.
                        Ui.Field<ToolStripComboBox>(frm, "_paperLandscape").SelectedIndex = 1;
                        seen.Add(frm.Document.DefaultPageSettings.Landscape);
                        ToolStrip strip = Ui.Find<ToolStrip>(frm, s => true);
                        // The page-settings button opens the settings dialog handled below, which
                        // adds its tab count as `seen[3]`; the top margin read next becomes
                        // `seen[4]`.
                        Press(strip, i => i.Text == "ページ設定");
                        seen.Add(frm.Document.DefaultPageSettings.Margins.Top);
                        // The strip's first item prints the document; this produces the PDF and
                        // the closing OK message.
                        Press(strip, i => strip.Items.IndexOf(i) == 0);
                        frm.Close();
                    },
                    settings =>
                    {
                        // From the preview, the settings dialog shows a single tab, so `seen[3]`
                        // is 1.
                        seen.Add(Ui.Find<TabControl>(settings, t => true).TabPages.Count);
                        // Choosing split printing makes `ResizePrint` false in the stored
                        // settings.
                        Ui.Find<RadioButton>(settings, r => r.Name == "radSplitPrint").Checked = true;
                        // The footer is built from the page and page-count tokens, so the check
                        // later on can compare against their literal text.
                        Ui.Find<TextBox>(settings, t => t.Name == "txtFooterCenter").Text = SysConst.HeaderFooterPage + "/" + SysConst.HeaderFooterPageCount;
                        Ui.Find<NumericUpDown>(settings, n => n.Name == "numMarginTop").Value = 2.5m;
                        Ui.Find<Button>(settings, b => b.Name == "btnOK").PerformClick();
                    },
                    Modals.Ok);

                Assert.Equal(3, modals.Shown.Count);
                Assert.False(covered);
                Assert.True((int)seen[0] > 0);
                Assert.Contains("A4", (string)seen[1]);
                Assert.Equal(true, seen[2]);
                Assert.Equal(1, seen[3]);
                // 2.5 cm is 98 hundredths of an inch.
                Assert.Equal(98, seen[4]);
                // The dialog's choices are stored in the editor's private `_printSetting`.
                var printSetting = Ui.Field<PrintSetting>(editor.Form, "_printSetting");
                Assert.False(printSetting.ResizePrint);
                Assert.Equal("&[ページ番号]/&[ページ数]", printSetting.FooterCenter);
                Assert.True(editor.Canvas.EditStatus);
                // The PDF is written asynchronously, so the count is polled for up to 30 before
                // being checked exactly.
                Ui.WaitFor(() => Pdfs() > pdfs, 30);
                Assert.Equal(pdfs + 1, Pdfs());
            }
        }

        [Fact]
        public void TiledPrintingCoversTheImageAndFittedPrintingTakesOnePage()
        {
            // The same image is printed once tiled (`false`) and once fitted to the page (`true`).
            foreach (bool resize in new[] { false, true })
            {
                using (var frm = new PrintPreviewFrom())
                using (var img = new Bitmap(2400, 1700))
                {
                    // The settings use 1 for each margin, 0.2 for the header and footer gaps, the
                    // resize flag, and empty header and footer texts.
                    frm.SetData("/maps/家族.eco", img, new PrintSetting(1, 1, 1, 1, 0.2m, 0.2m, resize, "", "", "", "", "", ""));
                    var controller = new PreviewPrintController();
                    // `PreviewPrintController` records each page instead of sending it to a
                    // printer, so the pages can be counted.
                    frm.Document = new PrintDocument { PrintController = controller };
                    // The form's private `PrintPage` handler is wired to the document by
                    // reflection.
                    frm.Document.PrintPage += (s, e) => Ui.Call(frm, "PrintPage", s, e);

                    frm.Document.Print();

                    // `_bounds` is the printable area of one page in image pixels.
                    Rectangle bounds = (Rectangle)typeof(PrintPreviewFrom).GetField("_bounds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm);
                    // If the area were 780 by 1100, for example, the count would be ceil(3.08) ×
                    // ceil(1.55) = 4 × 2 = 8 tiles.
                    int tiles = (int)(Math.Ceiling(2400m / bounds.Width) * Math.Ceiling(1700m / bounds.Height));
                    Assert.True(tiles > 1);
                    // Tiled printing gives one page per tile, while fitted printing gives exactly
                    // one page.
                    Assert.Equal(resize ? 1 : tiles, controller.GetPreviewPageInfo().Length);
                }
            }
        }

        [Fact]
        public void HeaderAndFooterTokensAreFilledIn()
        {
            using (var frm = new PrintPreviewFrom())
            {
                // No image is needed, since only the header and footer text is built.
                frm.SetData("/home/user/maps/家族.eco", null, new PrintSetting());
                // Page, page count and time are set directly, so the tokens expand to fixed
                // values.
                Ui.SetField(frm, "_page", 2);
                Ui.SetField(frm, "_pageCount", 6);
                Ui.SetField(frm, "_now", new DateTime(2026, 12, 13, 9, 5, 0));

                string text = (string)Ui.Call(frm, "MakeHeaderFooter",
                    SysConst.HeaderFooterPage + " of " + SysConst.HeaderFooterPageCount + " " + SysConst.HeaderFooterDate + " " +
                    SysConst.HeaderFooterTime + " " + SysConst.HeaderFooterFileDir + SysConst.HeaderFooterFileName);

                // The file tokens split the path at its last slash: the directory keeps its
                // forward slashes, and the name follows a backslash.
                Assert.Equal("2 of 6 2026/12/13 09:05 /home/user/maps\\家族.eco", text);
            }
        }

        [Fact]
        public void TheSettingsDialogResizesTheCanvasAfterAskingAndWritesTheUpdateCheck()
        {
            // The icon at (0, 0) fits the small canvas and the one at (35, 23) does not, so
            // shrinking must delete only `"b"`.
            var icons = new List<IconSave> { new IconSave("a", "1", 0, 0), new IconSave("b", "2", 35, 23) };
            // The map is built as save XML at the wide-big canvas size and opened with the private
            // `OpenFileXml`.
            string map = SaveManager.GetSave(new SaveData(SysConst.CanvasWideBigSize, icons, new List<LineSave>(), new List<TextSave>(), new List<AnchorSave>()), new PrintSetting());
            try
            {
                using (var editor = new Editor())
                {
                    Ui.Call(editor.Form, "OpenFileXml", map);
                    Action<Form> pickSmall = settings => Ui.Find<RadioButton>(settings, r => r.Name == "btnCanvasSmallSize").PerformClick();

                    bool keptChoice = false;
                    // The second dialog, answered No, is the warning that objects will be deleted.
                    Modals declined = Modals.Run(() => editor.Press("btnSetting"), settings =>
                    {
                        pickSmall(settings);
                        // `keptChoice` records whether the wide-big option is still checked after
                        // the small one is clicked.
                        keptChoice = Ui.Find<RadioButton>(settings, r => r.Name == "btnCanvasWideBigSize").Checked;
                        Ui.Find<Button>(settings, b => b.Name == "btnOK").PerformClick();
                    }, Modals.No);
                    // After the refusal, the canvas size and both icons are unchanged and the map
                    // is marked edited.
                    Assert.True(keptChoice);
                    Assert.Equal(SysConst.CanvasWideBigSize, editor.Canvas.CanvasSize);
                    Assert.Equal(2, editor.Data.IconSaves.Count);
                    Assert.True(editor.Canvas.EditStatus);

                    Modals accepted = Modals.Run(() => editor.Press("btnSetting"), settings =>
                    {
                        pickSmall(settings);
                        Ui.Find<TabControl>(settings, t => true).SelectedIndex = 1;
                        // Entering the right-footer box makes it the target of the date button, so
                        // that footer becomes the date token.
                        Ui.Call(Ui.Find<TextBox>(settings, t => t.Name == "txtFooterRight"), "OnEnter", EventArgs.Empty);
                        Ui.Find<Button>(settings, b => b.Name == "btnDate").PerformClick();
                        Ui.Find<NumericUpDown>(settings, n => n.Name == "numMarginTop").Value = 2.5m;
                        // Clearing the update check is saved to the user config file as `False`,
                        // which the last assertion reads back.
                        Ui.Find<CheckBox>(settings, c => c.Name == "chkUpdateCheck").Checked = false;
                        Ui.Find<Button>(settings, b => b.Name == "btnOK").PerformClick();
                    }, Modals.Yes);

                    // The deletion warning appears both when refused and when accepted, so the two
                    // `Shown` lists are equal.
                    Assert.Contains("削除されます", declined.Shown[1]);
                    Assert.Equal(declined.Shown, accepted.Shown);
                    Assert.Equal(SysConst.CanvasSmallSize, editor.Canvas.CanvasSize);
                    Assert.Equal("a", Assert.Single(editor.Data.IconSaves).ObjectId);
                    Assert.Equal(2.5m, Ui.Field<PrintSetting>(editor.Form, "_printSetting").MarginTop);
                    Assert.Equal(SysConst.HeaderFooterDate, Ui.Field<PrintSetting>(editor.Form, "_printSetting").FooterRight);
                    Assert.Equal("False", XElement.Load(SysConst.UserConfigXmlFile).Element("update_check").Value);
                }
            }
            finally
            {
                // The config file is removed and reread even if the test fails, so later tests
                // start from the defaults.
                File.Delete(SysConst.UserConfigXmlFile);
                SysConfig.ReadConfig();
            }
        }
    }
}
