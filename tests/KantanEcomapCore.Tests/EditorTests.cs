/*
 * Drives a real Editor window through its controls, mouse and keyboard, and checks the result in
 * the Save records in editor.Data. Private fields are read by reflection through Ui.Field, and
 * protected handlers are called through Ui.Call. The canvas uses 48 px cells, so a pixel point
 * maps to a cell by integer division: (164, 126) is cell (3, 2).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KantanEcomapCore.Base;
using KantanEcomapCore.Objects;
using KantanEcomapCore.Save;
using Xunit;

namespace KantanEcomapCore.Tests
{
    /// <summary>J6-J10, J17, J19: the editor behind the activation check, and the canvas rules.</summary>
    public class EditorTests
    {
        /// <summary>
        /// Sends mouse events with exact coordinates to the control's protected handlers.
        /// </summary>
        private static void Call(Control control, string name, MouseEventArgs e) => Ui.Call(control, name, e);

        [Fact]
        public void ArrowHeadsSitOnTheEndsOfARelationLine()
        {
            using (var editor = new Editor())
            {
                editor.Canvas.ChangeDrawLineMode(LineRelationType.Relation1, LineArrow.Both, 1, LineType.Solid);
                editor.Canvas.AddLinePoint(new Point(100, 200));
                editor.Canvas.AddLinePoint(new Point(300, 200));

                // Each head is 18 px long and opens 30 degrees either side: 9 px above and below.
                LineObject line = Ui.Field<List<LineObject>>(editor.Canvas, "_lines").Single();
                // The 200 px line from x 100 to 300 is 201 px wide counting both ends. The heads
                // reach from y 191 to 209, which is 19 px high.
                Assert.Equal(new Rectangle(100, 191, 201, 19), line.Bounds);

                // Drawing the map into an image leaves the line's filled heads as they were.
                editor.Canvas.GetImg().Dispose();
                // The second render checks that repeated drawing does not add paths. The count of
                // two means one fill path for each arrowhead.
                editor.Canvas.GetImg().Dispose();
                Assert.Equal(2, Ui.Field<List<System.Drawing.Drawing2D.GraphicsPath>>(line, "_fillPaths").Count);
            }
        }

        /// <summary>
        /// These are the points of the line currently being drawn, not yet saved.
        /// </summary>
        private static List<Point> DrawPoints(Editor editor) => Ui.Field<List<Point>>(editor.Canvas, "_drawLinePoints");

        [Fact]
        public void AnIconDraggedFromThePaletteLandsOnItsGridCell()
        {
            using (var editor = new Editor())
            {
                // The palette holds six icons, the same count as the icon ids in the
                // configuration.
                Assert.Equal(6, Ui.Field<List<IconObject>>(editor.Get<IconPalette>("iconPalette"), "_icons").Count);

                // Palette index 1 becomes id "2", and (164, 126) lands in cell (3, 2).
                editor.DropIcon(1, new Point(3 * 48 + 20, 2 * 48 + 30));

                IconSave icon = Assert.Single(editor.Data.IconSaves);
                Assert.Equal("2", icon.Id);
                Assert.Equal(new Point(3, 2), new Point(icon.IconX, icon.IconY));
                Assert.True(editor.Canvas.EditStatus);

                // After the drop the keys still reach the editor: Ctrl+Z takes the icon away.
                SendKeys.SendWait("^z");
                // SendKeys goes through the message queue, so the queue is pumped before the
                // check.
                Ui.Pump(100);
                Assert.Empty(editor.Data.IconSaves);
            }
        }

        [Fact]
        public void TheCanvasGridRefusesDropsOutsideItReplacesTheIconInAnOccupiedCellAndShrinkingRemovesWhatFallsOutside()
        {
            using (var editor = new Editor())
            {
                editor.DropIcon(0, new Point(30, 30));
                // A mouse-down on the palette with no drop must not add a second icon.
                Ui.Down(editor.Get<IconPalette>("iconPalette"), new Point(10, 10));
                Ui.Pump(150);
                Assert.Single(editor.Data.IconSaves);

                // A drop inside the control but past the last column of a smaller grid is refused.
                editor.Canvas.ResizeCanvas(new Size(5, 5));
                // x 298 divided by 48 is column 6, past the last column 4 of a 5×5 grid.
                editor.DropIcon(0, new Point(6 * 48 + 10, 10));
                Assert.Single(editor.Data.IconSaves);
                editor.Canvas.ResizeCanvas(SysConst.CanvasSmallSize);

                // (40, 40) is cell (0, 0), which already holds an icon. The new id "3" replaces it
                // rather than being added.
                editor.DropIcon(2, new Point(40, 40));
                IconSave replaced = Assert.Single(editor.Data.IconSaves);
                Assert.Equal("3", replaced.Id);

                // On a canvas scrolled to the right a drop lands on the cell under the pointer.
                editor.Canvas.ResizeCanvas(SysConst.CanvasWideBigSize);
                // Scrolling by 1008 px is 21 cells, so the drop at (30, 30) maps to column 21.
                editor.Canvas.AutoScrollPosition = new Point(1008, 0);
                editor.DropIcon(4, new Point(30, 30));
                Assert.Contains(editor.Data.IconSaves, i => i.Id == "5" && i.IconX == 21 && i.IconY == 0);
                editor.Canvas.AutoScrollPosition = Point.Empty;
                // Shrinking back to 20×15 removes the icon at column 21, which leaves one icon.
                editor.Canvas.ResizeCanvas(SysConst.CanvasSmallSize);
                Assert.Single(editor.Data.IconSaves);

                // x 485 is column 10. Shrinking to 6 columns puts it outside, and the new text is
                // expected to go as well.
                editor.DropIcon(3, new Point(10 * 48 + 5, 5));
                editor.MakeText("外に出る");
                Assert.Equal(2, editor.Data.IconSaves.Count);
                editor.Canvas.ResizeCanvas(new Size(6, 5));
                // Only the icon in cell (0, 0), id "3", survives.
                Assert.Equal(new[] { "3" }, editor.Data.IconSaves.Select(i => i.Id));
                Assert.Empty(editor.Data.TextSaves);
            }
        }

        [Fact]
        public void TheTextPaletteMakesATextOnlyWhenThereIsText()
        {
            using (var editor = new Editor())
            {
                var palette = editor.Get<TextPalette>("textPalette");
                Button make = Ui.Field<Button>(palette, "_btnMake");
                // The make button is disabled at first and goes back to disabled when the text box
                // is emptied.
                Assert.False(make.Enabled);

                Ui.Field<ComboBox>(palette, "_cmbSize").SelectedValue = 24f;
                Ui.Field<CheckBox>(palette, "_chkVerticalWriting").Checked = true;
                editor.MakeText("本人");

                TextSave text = Assert.Single(editor.Data.TextSaves);
                Assert.Equal("本人", text.Text);
                Assert.Equal(24f, text.FontSize);
                Assert.True(text.VerticalWriting);
                Ui.Field<TextBox>(palette, "_txtText").Text = "";
                Assert.False(make.Enabled);
            }
        }

        [Fact]
        public void LinesAreDrawnByClicksAndJoinedToAnchors()
        {
            using (var editor = new Editor())
            {
                Canvas canvas = editor.Canvas;

                // A closed curved free line: right click and Ctrl+Z take back points, a
                // double-click ends it.
                editor.StartLine("radModeFree", "radFreeFenceCurve");
                Assert.Equal(CanvasMode.Line, canvas.Mode);
                foreach (var p in new[] { new Point(100, 100), new Point(200, 100), new Point(150, 200), new Point(120, 220) }) Ui.Click(canvas, p);
                Ui.Click(canvas, new Point(1, 1), MouseButtons.Right);
                // Four clicks less one right click leave three points, and Ctrl+Z leaves two.
                Assert.Equal(3, DrawPoints(editor).Count);
                Ui.Key(editor.Form, Keys.Control | Keys.Z);
                Assert.Equal(2, DrawPoints(editor).Count);
                // A fence curve needs three points. With two, the double-click does not end the
                // line. After one more click, the next double-click saves three points.
                Ui.Click(canvas, new Point(150, 200), clicks: 2);
                Assert.Equal(CanvasMode.Line, canvas.Mode);
                Ui.Click(canvas, new Point(150, 200));
                Ui.Click(canvas, new Point(150, 200), clicks: 2);
                Assert.Equal(CanvasMode.Normal, canvas.Mode);
                LineFreeSave free = Assert.IsType<LineFreeSave>(Assert.Single(editor.Data.LineSaves));
                Assert.Equal(LineFreeType.FenceCurve, free.LineFreeType);
                Assert.Equal(3, free.LinePoints.Count);

                // A frame by two clicks, and a fixed-size one by one click.
                editor.StartLine("radModeFrame", "radFrameSquare");
                // The corners are given bottom-right first. The saved range is still (300, 300,
                // 100, 60).
                Ui.Click(canvas, new Point(400, 360));
                Ui.Click(canvas, new Point(300, 300));
                editor.StartLine("radModeFrame", "radFrameEllipseSmall");
                Ui.Click(canvas, new Point(500, 100));
                LineFrameSave[] frames = editor.Data.LineSaves.OfType<LineFrameSave>().ToArray();
                Assert.Equal(new Rectangle(300, 300, 100, 60), frames[0].Range);
                Assert.Equal(LineFrameType.Ellipse, frames[1].LineFrameType);
                // The small ellipse takes a fixed 100×60 size from its single click point.
                Assert.Equal(new Rectangle(500, 100, 100, 60), frames[1].Range);

                // A relation line with an end arrow, started on the right anchor of an icon.
                editor.DropIcon(0, new Point(60, 300));
                editor.StartLine("radModeRelation", "radRelation3", "radArrowEnd");
                // The icon sits in cell (1, 6), spanning x 48–95 and y 288–335. Hovering at (97,
                // 313) snaps the start to (96, 312), the middle of its right edge, saved as anchor
                // index 7.
                Ui.Move(canvas, new Point(97, 313));
                Ui.Click(canvas, new Point(97, 313));
                Ui.Click(canvas, new Point(250, 450));
                LineRelationSave relation = Assert.Single(editor.Data.LineSaves.OfType<LineRelationSave>());
                Assert.Equal(LineArrow.End, relation.LineArrow);
                Assert.Equal(new Point(96, 312), relation.Start);
                AnchorSave anchor = Assert.Single(editor.Data.AnchorSaves);
                Assert.Equal(AnchorPoint.Start, anchor.AnchorPoint);
                Assert.Equal(7, anchor.TargetAnchorIdx);

                // Esc gives up a line being drawn.
                editor.StartLine("radModeFree", "radFreeContinuousStraight");
                Ui.Click(canvas, new Point(600, 600));
                Ui.Key(editor.Form, Keys.Escape);
                Assert.Equal(CanvasMode.Normal, canvas.Mode);
                Assert.Empty(DrawPoints(editor));
                // The four lines are the free line, two frames and the relation. The line that was
                // given up adds none.
                Assert.Equal(4, editor.Data.LineSaves.Count);
            }
        }

        [Fact]
        public void EachFreeLineKindNeedsItsPointCount()
        {
            using (var editor = new Editor())
            {
                Canvas canvas = editor.Canvas;
                // Fence kinds need three points and continuous kinds need two. One point short,
                // EndLinePoint returns false and drawing goes on. One more point lets it finish.
                var kinds = new Dictionary<LineFreeType, int>
                {
                    { LineFreeType.FenceCurve, 3 }, { LineFreeType.FenceStraight, 3 },
                    { LineFreeType.ContinuousCurve, 2 }, { LineFreeType.ContinuousStraight, 2 },
                };
                foreach (var kind in kinds)
                {
                    canvas.ChangeDrawLineMode(kind.Key, 1, LineType.Solid);
                    for (int i = 0; i < kind.Value - 1; i++) canvas.AddLinePoint(new Point(50 + 40 * i, 50 + 30 * (i % 2)));
                    Assert.False(canvas.EndLinePoint());
                    canvas.AddLinePoint(new Point(300, 300));
                    Assert.True(canvas.EndLinePoint());
                    Assert.Equal(kind.Key, ((LineFreeSave)editor.Data.LineSaves.Last()).LineFreeType);
                }
                Assert.Equal(4, editor.Data.LineSaves.Count);
            }
        }

        [Fact]
        public void ObjectsAreSelectedMovedResizedDeletedAndTheStepsUndone()
        {
            using (var editor = new Editor())
            {
                Canvas canvas = editor.Canvas;
                editor.DropIcon(0, new Point(60, 60));
                editor.DropIcon(1, new Point(160, 60));
                editor.StartLine("radModeFrame", "radFrameSquare");
                Ui.Click(canvas, new Point(300, 300));
                Ui.Click(canvas, new Point(400, 400));

                // Move an icon by a drag: it lands two cells to the right.
                editor.Drag(new Point(60, 60), editor.Screen(new Point(160, 100)));
                Assert.Contains(editor.Data.IconSaves, i => i.Id == "1" && i.IconX == 3 && i.IconY == 2);
                Assert.Contains(editor.Data.IconSaves, i => i.Id == "2" && i.IconX == 3 && i.IconY == 1);

                // Select the frame and pull its bottom-right handle.
                Ui.Key(editor.Form, Keys.Escape);
                Ui.Click(canvas, new Point(300, 350));
                // A mouse-down on the corner (400, 400) enters Handle mode. The next press at
                // (450, 420) moves the corner, giving 150×120.
                Ui.Down(canvas, new Point(400, 400));
                Assert.Equal(CanvasMode.Handle, canvas.Mode);
                Ui.Down(canvas, new Point(450, 420));
                Assert.Equal(new Rectangle(300, 300, 150, 120), editor.Data.LineSaves.OfType<LineFrameSave>().Single().Range);

                // Delete key removes the selection; Ctrl+Z brings it back, Ctrl+Y removes it again.
                Ui.Key(editor.Form, Keys.Delete);
                Assert.Empty(editor.Data.LineSaves);
                Ui.Key(editor.Form, Keys.Control | Keys.Z);
                Assert.Single(editor.Data.LineSaves);
                Ui.Key(editor.Form, Keys.Control | Keys.Y);
                Assert.Empty(editor.Data.LineSaves);
                // This Ctrl+Z brings the frame back for the steps that follow.
                Ui.Key(editor.Form, Keys.Control | Keys.Z);

                // Dropping the selected icon on the trash box removes it.
                Control trash = editor.Get<TrashBox>("trashBox");
                // (160, 100) is where icon "1" was moved earlier. After it goes to the trash, only
                // "2" is left.
                editor.Drag(new Point(160, 100), trash.PointToScreen(new Point(24, 24)));
                Assert.Equal("2", Assert.Single(editor.Data.IconSaves).Id);

                // Esc unselects.
                Ui.Click(canvas, new Point(300, 350));
                Ui.Key(editor.Form, Keys.Escape);
                Assert.Empty(Ui.Field<List<BaseObject>>(canvas, "_selected"));

                // A drag over empty canvas selects what lies wholly inside it.
                Ui.Down(canvas, new Point(120, 30));
                Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 460, 380, 0));
                Call(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 460, 430, 0));
                Assert.Equal(2, Ui.Field<List<BaseObject>>(canvas, "_selected").Count);
                Ui.Key(editor.Form, Keys.Delete);
                Assert.Empty(editor.Data.IconSaves);
                Assert.Empty(editor.Data.LineSaves);
            }
        }

        [Fact]
        public void RelationLinesFollowTheObjectsTheyAreJoinedToThroughMovesAndUndo()
        {
            using (var editor = new Editor())
            {
                Canvas canvas = editor.Canvas;
                editor.DropIcon(0, new Point(60, 60));
                canvas.ChangeDrawLineMode(LineFrameType.Square, 1, LineType.Solid);
                canvas.AddLinePoint(new Point(300, 300));
                canvas.AddLinePoint(new Point(400, 400));
                canvas.ChangeDrawLineMode(LineRelationType.Relation1, LineArrow.Both, 1, LineType.Solid);
                // Each point is hovered before it is added. The start snaps to (96, 72), the
                // middle of the right edge of cell (1, 1), and the end snaps to the frame corner
                // (300, 300). Each join gives one anchor record.
                Ui.Move(canvas, new Point(97, 73));
                canvas.AddLinePoint(new Point(97, 73));
                Ui.Move(canvas, new Point(301, 301));
                canvas.AddLinePoint(new Point(301, 301));
                LineRelationSave line = editor.Data.LineSaves.OfType<LineRelationSave>().Single();
                Assert.Equal(new Point(96, 72), line.Start);
                Assert.Equal(new Point(300, 300), line.End);
                Assert.Equal(2, editor.Data.AnchorSaves.Count);

                // Moving the icon drags the line's start along; the frame end stays.
                editor.Drag(new Point(60, 60), editor.Screen(new Point(60, 160)));
                Func<LineRelationSave> now = () => editor.Data.LineSaves.OfType<LineRelationSave>().Single();
                // The icon moves to cell (1, 3), so the start y becomes 3 × 48 + 24 = 168.
                Assert.Equal(new Point(96, 168), now().Start);
                Assert.Equal(new Point(300, 300), now().End);

                // Moving the frame drags the end along.
                Ui.Key(editor.Form, Keys.Escape);
                editor.Drag(new Point(350, 300), editor.Screen(new Point(390, 320)));
                // The frame is dragged by (40, 20), so its joined end moves from (300, 300) to
                // (340, 320).
                Assert.Equal(new Point(340, 320), now().End);

                // Two undos take back the frame move and the icon move. Both anchors remain.
                Ui.Key(editor.Form, Keys.Control | Keys.Z);
                Ui.Key(editor.Form, Keys.Control | Keys.Z);
                Assert.Equal(new Point(96, 72), now().Start);
                Assert.Equal(new Point(300, 300), now().End);
                Assert.Equal(2, editor.Data.AnchorSaves.Count);

                // The joins survive undo: moving the icon again still pulls the line.
                Ui.Key(editor.Form, Keys.Control | Keys.Y);
                // One redo reapplies only the icon move. Then a drop at (160, 160) puts the icon
                // in cell (3, 3), so the start x becomes 4 × 48 = 192.
                Assert.Equal(new Point(96, 168), now().Start);
                editor.Drag(new Point(60, 160), editor.Screen(new Point(160, 160)));
                Assert.Equal(new Point(192, 168), now().Start);
            }
        }

        [Fact]
        public void NewMapAsksFirstWithTheRightPromptAndNoKeepsTheMap()
        {
            using (var editor = new Editor())
            {
                editor.MakeText("家族");

                // Answering No to the unsaved-edits prompt keeps the text. Yes clears the map and
                // resets EditStatus, so the third press gets the plain prompt.
                Modals edited = Modals.Run(() => editor.Press("btnNew"), Modals.No);
                Assert.Single(editor.Data.TextSaves);
                Modals edited2 = Modals.Run(() => editor.Press("btnNew"), Modals.Yes);
                Assert.Empty(editor.Data.TextSaves);
                Assert.False(editor.Canvas.EditStatus);
                Modals clean = Modals.Run(() => editor.Press("btnNew"), Modals.Yes);

                Assert.Contains("保存されていません", Assert.Single(edited.Shown));
                Assert.Equal(edited.Shown, edited2.Shown);
                Assert.DoesNotContain("保存されていません", Assert.Single(clean.Shown));
                // After the clear, the title shows the new-map file name.
                Assert.Equal("かんたんエコマップ - 新規エコマップ.eco", editor.Form.Text);
            }
        }

        [Fact]
        public void ClickingAClosedPanelHeaderOpensItAndClosesTheOthers()
        {
            using (var editor = new Editor())
            {
                Assert.True(editor.Get<IconPalette>("iconPalette").Visible);

                // The header's protected OnClick is called directly instead of sending a real
                // click.
                Ui.Call(editor.Get<PictureBox>("picLine"), "OnClick", EventArgs.Empty);

                Assert.True(editor.Get<LinePalette>("linePalette").Visible);
                Assert.False(editor.Get<IconPalette>("iconPalette").Visible);
                Assert.False(editor.Get<TextPalette>("textPalette").Visible);
                // The closed panel shrinks to 48 px, and the opened one is taller.
                Assert.Equal(48, editor.Get<Control>("pnlIconBase").Height);
                Assert.True(editor.Get<Control>("pnlLineBase").Height > 48);
            }
        }

        [Fact]
        public void ClosingAsksFirstAndNoKeepsTheEditorOpen()
        {
            using (var editor = new Editor())
            {
                editor.MakeText("家族");
                Modals edited = Modals.Run(() => editor.Form.Close(), Modals.No);
                Assert.True(editor.Form.Visible);

                // EditStatus is cleared by hand, so the next close gets only the plain 終了しますか？
                // prompt. It still needs a Yes before the window closes.
                editor.Canvas.EditStatus = false;
                Modals clean = Modals.Run(() => editor.Form.Close(), Modals.No);
                Assert.True(editor.Form.Visible);

                Modals yes = Modals.Run(() => editor.Form.Close(), Modals.Yes);
                Assert.Contains("終了しますか", Assert.Single(edited.Shown));
                Assert.Contains("保存されていません", edited.Shown[0]);
                Assert.Equal(new[] { "終了しますか？" }, clean.Shown);
                Assert.Equal(clean.Shown, yes.Shown);
                // Either disposal or hiding counts as closed.
                Assert.True(editor.Form.IsDisposed || !editor.Form.Visible);
            }
        }
    }
}
