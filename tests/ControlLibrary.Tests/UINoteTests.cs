/*
 * Checks UINote, a marker that shows its NoteText in a balloon tool tip and edits it in a small
 * owned form. Each test shows the note on a form, where it registers in UINoteList. The tests then
 * toggle ShowNote and HideNote, open the editor with ShowEditor, and close it by CloseEditor,
 * Ctrl+Enter or disposing the note. Each of these closes must save the typed text and the editor
 * size. The last test checks the designer's rules.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace ControlLibrary.Tests
{
    public class UINoteTests
    {
        static Control BalloonOf(UINote note)
        {
            // Reads the balloon from the note's ToolTipForUINote field and then from that
            // ToolTip's tooltip_window field, where the shown text and visibility are kept.
            var toolTip = Helpers.Field<ToolTip>(note, "ToolTipForUINote");
            Assert.Equal("注释", toolTip.ToolTipTitle);
            Assert.True(toolTip.IsBalloon);
            return Helpers.Field<Control>(toolTip, "tooltip_window");
        }

        [Fact]
        public void NoteRegistersWithItsFormAndShowsItsBalloon()
        {
            var note = new UINote { NoteText = "内容" };
            using (var form = Helpers.Show(note))
            {
                Assert.Same(note, Assert.Single(form.UINoteList));
                Assert.False(note.IsShowing);
                note.ShowNote();
                Helpers.Pump();
                var balloon = BalloonOf(note);
                Assert.True(balloon.Visible);
                Assert.True(note.IsShowing);
                Assert.Equal("内容", balloon.Text);
                note.HideNote();
                Helpers.Pump();
                Assert.False(balloon.Visible);
                Assert.False(note.IsShowing);
                note.ShowNote();
                Helpers.Pump();
                Assert.True(balloon.Visible);
                Assert.True(note.IsShowing);
            }
        }

        static (UIForm, Form, TextBox) OpenEditor(UINote note)
        {
            var form = Helpers.Show(note);
            // Command_X.TheMainForm is set before ShowEditor. The editor is then found as the
            // form's single owned form, with its TextBox as the first child.
            Command_X.TheMainForm = form;
            note.ShowEditor();
            Helpers.Pump();
            var editor = Assert.Single(form.OwnedForms);
            return (form, editor, (TextBox)editor.Controls[0]);
        }

        [Fact]
        public void EditorOpensBesideTheMarkerAndSavesTextAndSizeWhenClosed()
        {
            var note = new UINote { NoteText = "旧", DisplayText = "我的注释", EditorFormSize = new Size(210, 90), Left = 50, Top = 40 };
            var (form, editor, box) = OpenEditor(note);
            using (form)
            {
                var marker = note.PointToScreen(Point.Empty);
                // The editor opens level with the marker, 16 plus 8 pixels to the right of its
                // screen position.
                Assert.Equal(new Point(marker.X + 16 + 8, marker.Y), editor.Location);
                Assert.Equal("我的注释", editor.Text);
                Assert.Equal(FormBorderStyle.SizableToolWindow, editor.FormBorderStyle);
                // the editor scales with its font like every AutoScaleMode.Font form
                SizeF scale = new SizeF(editor.CurrentAutoScaleDimensions.Width / 6F, editor.CurrentAutoScaleDimensions.Height / 12F);
                // For example, font dimensions of 7 by 15 give 210 × 7/6 = 245 and 90 × 15/12 =
                // 112.5, which Math.Round takes to 112.
                Assert.Equal(new Size((int)Math.Round(210 * scale.Width), (int)Math.Round(90 * scale.Height)), editor.ClientSize);
                Assert.Equal("旧", box.Text);

                box.Text = "新";
                note.ShowEditor(); // the open editor keeps what was typed
                Assert.Same(editor, Assert.Single(form.OwnedForms));
                Assert.Equal("新", box.Text);
                // CloseEditor must write back both the edited text and the size the editor was
                // left at, then dispose the form.
                editor.ClientSize = new Size(300, 150);
                note.CloseEditor();
                Assert.Equal("新", note.NoteText);
                Assert.Equal(new Size(300, 150), note.EditorFormSize);
                Assert.True(editor.IsDisposed);
            }
        }

        [Fact]
        public void CtrlEnterAndDisposingTheNoteCloseTheEditorAndSave()
        {
            var note = new UINote();
            var (form, editor, box) = OpenEditor(note);
            using (form)
            {
                box.Text = "按键";
                // A plain Return leaves the editor open; only Control with Return closes it and
                // saves.
                Helpers.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.False(editor.IsDisposed);
                Helpers.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Return));
                Assert.True(editor.IsDisposed);
                Assert.Equal("按键", note.NoteText);

                note.ShowEditor();
                editor = Assert.Single(form.OwnedForms);
                ((TextBox)editor.Controls[0]).Text = "释放";
                note.Dispose();
                Assert.True(editor.IsDisposed);
                Assert.Equal("释放", note.NoteText);
            }
        }

        [Fact]
        public void CarriageReturnBeforeAnyKeyWentDownIsDropped()
        {
            var (form, _, box) = OpenEditor(new UINote());
            using (form)
            {
                // A '\r' before any PreviewKeyDown is marked Handled and so dropped; once Return
                // has gone down, the next one passes through.
                var early = new KeyPressEventArgs('\r');
                Helpers.Raise(box, "OnKeyPress", early);
                Assert.True(early.Handled);
                Helpers.Raise(box, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Return));
                var later = new KeyPressEventArgs('\r');
                Helpers.Raise(box, "OnKeyPress", later);
                Assert.False(later.Handled);
            }
        }

        [Fact]
        public void InDesignModeItPaintsItsIconAndCannotBeResized()
        {
            var note = Helpers.Design<UINote>(out var host);
            using (Helpers.Draw(note)) { }
            // The designer must allow moving but no sizing, and the type's toolbox bitmap must
            // load.
            var rules = ((ControlDesigner)host.GetDesigner(note)).SelectionRules;
            Assert.Equal(SelectionRules.None, rules & SelectionRules.AllSizeable);
            Assert.Equal(SelectionRules.Moveable, rules & SelectionRules.Moveable);
            var toolboxBitmap = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(typeof(UINote))[typeof(ToolboxBitmapAttribute)];
            Assert.NotNull(toolboxBitmap.GetImage(typeof(UINote)));
        }
    }
}
