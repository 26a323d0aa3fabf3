/*
 * Round-trips maps through the save and open dialogs and through XML, and checks the rules of
 * `SaveManager`'s readers. It covers old genogram files, damaged files, enum values out of range
 * and unknown versions. The files are written to a temporary folder from strings built here.
 * `Draw` creates a map with one object of each kind for the round-trip and enum tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using KantanEcomapCore.Save;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J11: saving and opening maps, and the rules of SaveManager's readers.</summary>
    public class SaveTests
    {
        /// <summary>
        /// This is the print-settings block inside a saved map: each margin is 1, the header and
        /// footer gaps are 0.2, and only the left header has text.
        /// </summary>
        private const string Print =
            "<print_margin_t>1</print_margin_t><print_margin_l>1</print_margin_l><print_margin_r>1</print_margin_r>" +
            "<print_margin_b>1</print_margin_b><print_margin_h>0.2</print_margin_h><print_margin_f>0.2</print_margin_f>" +
            "<resize_print>False</resize_print><print_header_left>左</print_header_left><print_header_center /><print_header_right />" +
            "<print_footer_left /><print_footer_center /><print_footer_right />";

        /// <summary>An old genogram file: its lines sit under the given container, one per line type.</summary>
        private static string Genogram(string version, string container, params int[] lineTypes)
        {
            // Every generated line uses the same three points, so each converted line must keep
            // three points.
            string points = "<p><x>10</x><y>10</y></p><p><x>60</x><y>20</y></p><p><x>30</x><y>70</y></p>";
            // The canvas size and the single icon and text are fixed, while the line container's
            // name and its line types vary with the arguments.
            return "<save><version>" + version + "</version><canvas_x>20</canvas_x><canvas_y>15</canvas_y>" + Print +
                "<icons><icon><id>2</id><x>4</x><y>3</y></icon></icons><" + container + ">" +
                string.Concat(lineTypes.Select(t => "<line><line-type>" + t + "</line-type>" + points + "</line>")) +
                "</" + container + "><texts><text><text>父</text><font-size>14</font-size><vertical-writing>True</vertical-writing>" +
                "<x>200</x><y>100</y></text></texts></save>";
        }

        private static string Write(string name, string content)
        {
            string file = Path.Combine(Ui.TempDir(), name);
            File.WriteAllText(file, content);
            return file;
        }

        /// <summary>A map with one of each kind of object, a relation line joined to the icon.</summary>
        private static void Draw(Editor editor)
        {
            // The icon at (60, 60) is what the relation line joins later.
            editor.DropIcon(0, new Point(60, 60));
            editor.MakeText("本人");
            var canvas = editor.Canvas;
            // The curve ends with `EndLinePoint`; the ellipse and the relation line are complete
            // after their two points.
            canvas.ChangeDrawLineMode(LineFreeType.ContinuousCurve, 3, LineType.Dotted);
            canvas.AddLinePoint(new Point(200, 200));
            canvas.AddLinePoint(new Point(260, 240));
            canvas.EndLinePoint();
            canvas.ChangeDrawLineMode(LineFrameType.Ellipse, 5, LineType.Dashed);
            canvas.AddLinePoint(new Point(300, 300));
            canvas.AddLinePoint(new Point(420, 380));
            canvas.ChangeDrawLineMode(LineRelationType.Relation5, LineArrow.Both, 1, LineType.Solid);
            // The pointer is moved to (97, 73), on the icon, before the first point, so the
            // relation line joins it and creates the single anchor checked later.
            Ui.Move(canvas, new Point(97, 73));
            canvas.AddLinePoint(new Point(97, 73));
            canvas.AddLinePoint(new Point(500, 150));
        }

        [Fact]
        public void AMapSavedThroughTheSaveDialogOpensAgainWithTheSameContent()
        {
            string file = Path.Combine(Ui.TempDir(), "家族.eco");
            using (var editor = new Editor())
            {
                Draw(editor);
                // The save XML is captured before saving, and each reopen must give back exactly
                // this text.
                string drawn = editor.Form.GetSaveXml();
                // The curve, the ellipse and the relation line give three lines.
                Assert.Equal(3, editor.Data.LineSaves.Count);
                Assert.Single(editor.Data.AnchorSaves);

                Modals.Run(() => editor.Press("btnSave"), Modals.File(file));
                Assert.True(File.Exists(file));
                // Saving clears the edit status and puts the file name in the title.
                Assert.False(editor.Canvas.EditStatus);
                Assert.Equal("かんたんエコマップ - 家族.eco", editor.Form.Text);

                // `New` asks for confirmation; Yes empties the map before it is reopened.
                Modals.Run(() => editor.Press("btnNew"), Modals.Yes);
                Assert.Empty(editor.Data.IconSaves);
                Modals.Run(() => editor.Press("btnOpen"), Modals.File(file));
                Assert.Equal(drawn, editor.Form.GetSaveXml());

                // The same map handed over as XML (the host's StartupSaveXml) opens the same way.
                Modals.Run(() => editor.Press("btnNew"), Modals.Yes);
                Ui.Call(editor.Form, "OpenFileXml", drawn);
                Assert.Equal(drawn, editor.Form.GetSaveXml());
                // Opening from XML gives back the same map, but the title keeps the default
                // new-map name because no file was involved.
                Assert.Equal("かんたんエコマップ - 新規エコマップ.eco", editor.Form.Text);
            }
        }

        [Fact]
        public void OldGenogramsOpenWithTheirLinesConvertedAndADamagedFileShowsTheError()
        {
            // Version 1.0.0 keeps its lines under `fences` and 1.0.1 under `lines`; the damaged
            // file is cut off in the middle of a tag.
            string fences = Write("old.gen", Genogram("1.0.0", "fences", 0, 1));
            string lines = Write("new.gen", Genogram("1.0.1", "lines", 0, 1, 100, 101));
            string damaged = Write("broken.eco", "<save><version>1.3.2</version><canvas_x>20</canv");
            using (var editor = new Editor())
            {
                Modals.Run(() => editor.Press("btnOpen"), Modals.File(fences));
                SaveData old = editor.Data;
                Assert.Equal(new Point(4, 3), new Point(old.IconSaves.Single().IconX, old.IconSaves.Single().IconY));
                // Old types 0 and 1 become solid and dashed fence curves.
                Assert.Equal(new[] { LineType.Solid, LineType.Dashed }, old.LineSaves.Cast<LineFreeSave>().Select(l => l.LineType).ToArray());
                Assert.All(old.LineSaves.Cast<LineFreeSave>(), l => Assert.Equal(LineFreeType.FenceCurve, l.LineFreeType));
                Assert.Equal("父", old.TextSaves.Single().Text);

                Modals.Run(() => editor.Press("btnOpen"), Modals.File(lines));
                // Types 100 and 101 become solid and dashed continuous straight lines; each line
                // gets width 1 and keeps its three points.
                var converted = editor.Data.LineSaves.Cast<LineFreeSave>().Select(l => Tuple.Create(l.LineFreeType, l.LineType, l.LineWidth, l.LinePoints.Count));
                Assert.Equal(new[]
                {
                    Tuple.Create(LineFreeType.FenceCurve, LineType.Solid, 1, 3),
                    Tuple.Create(LineFreeType.FenceCurve, LineType.Dashed, 1, 3),
                    Tuple.Create(LineFreeType.ContinuousStraight, LineType.Solid, 1, 3),
                    Tuple.Create(LineFreeType.ContinuousStraight, LineType.Dashed, 1, 3),
                }, converted.ToArray());
                Assert.Equal("かんたんエコマップ - new.gen", editor.Form.Text);

                // The failed open ends in an error message answered with OK.
                Modals failed = Modals.Run(() => editor.Press("btnOpen"), Modals.File(damaged), Modals.Ok);
                Assert.Equal("ファイルを開けませんでした。", failed.Shown.Last());
                // The map loaded before the failure is kept, with its four lines.
                Assert.Equal(4, editor.Data.LineSaves.Count);
            }
        }

        [Theory]
        [InlineData("line-free-type", "7")]
        [InlineData("line-frame-type", "3")]
        [InlineData("line-relation-type", "6")]
        [InlineData("line-arrow", "4")]
        [InlineData("line-type", "9")]
        [InlineData("anchor-point", "0")]
        public void AnEnumValueOutsideItsTypeStopsTheLoad(string element, string value)
        {
            string xml;
            using (var editor = new Editor())
            {
                Draw(editor);
                xml = editor.Form.GetSaveXml();
            }
            // `at` is the index just past the opening tag, its name plus 2 for `<` and `>`; for
            // `<line-type>` at index i, `at` is i + 11.
            int at = xml.IndexOf("<" + element + ">") + element.Length + 2;
            // The text from `at` up to the next `<` is replaced by the out-of-range value.
            string bad = xml.Substring(0, at) + value + xml.Substring(xml.IndexOf('<', at));
            // The unchanged XML loads without error, so the throw below comes from the replaced
            // value alone.
            SaveManager.LoadXml(xml);

            Assert.Throws<ApplicationException>(() => SaveManager.LoadXml(bad));
        }

        [Fact]
        public void GenogramLineTypesOutsideTheirTypeStopTheLoadAndUnknownVersionsLoadNothing()
        {
            // Line type 2 is not a valid genogram type.
            Assert.Throws<ApplicationException>(() => SaveManager.Load(Write("odd.gen", Genogram("1.3.2", "lines", 2))));
            // Renaming the root from `save` to `map` makes the load throw.
            Assert.Throws<ApplicationException>(() => SaveManager.LoadXml(Genogram("1.3.2", "lines", 0).Replace("save>", "map>")));

            // A file with an unknown version loads nothing but still records the version;
            // `Version` and `SaveData` are the static results of the last load.
            SaveManager.Load(Write("future.eco", Genogram("9.9.9", "lines", 0)));
            Assert.Equal("9.9.9", SaveManager.Version);
            Assert.Empty(SaveManager.SaveData.IconSaves);
            Assert.Empty(SaveManager.SaveData.LineSaves);
        }
    }
}
