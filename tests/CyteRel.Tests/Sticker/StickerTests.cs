/*
 * Drives the label editor form through its named controls. The constructor shows a
 * LabelEditorForm. Dispose disposes it and the modal helper, restores and saves the label template
 * setting, and deletes the test folder. Place selects an item kind in listItems and raises a mouse
 * move and a click on the label panel at a point; Click raises a click at an item's centre; Items
 * reads the displayed template's item list. Labels are saved through nameFile and btnSave and read
 * back through Open, and the tests check the items, the selection, edited lengths and the save
 * offered on exit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core.Measures;
using drarebex.ui;
using Sticker;
using Xunit;
using StickerSettings = Sticker.Properties.Settings;

namespace CyteRel.Tests
{
    /// <summary>
    /// The label editor driven as a user drives it: item kinds picked in the list, placed with
    /// the mouse on the label, files chosen in the file dialogs.
    /// </summary>
    [Collection("windows")]
    public class StickerTests : IDisposable
    {
        /// <summary>
        /// The folder is created when the field initialises, before the constructor body runs.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sticker-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Captured so Dispose can restore the template setting.
        /// </summary>
        private readonly string _template = StickerSettings.Default.LabelTemplateFile;
        private readonly Modal _modal = new Modal();
        /// <summary>
        /// Created with the test instance and shown by the constructor; Dispose disposes it.
        /// </summary>
        private readonly LabelEditorForm _editor = new LabelEditorForm();

        public StickerTests()
        {
            _editor.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _editor.Dispose();
            _modal.Dispose();
            StickerSettings.Default.LabelTemplateFile = _template;
            // Saving persists the restored value, so the stored setting matches what it was before
            // the test.
            StickerSettings.Default.Save();
            Directory.Delete(_folder, true);
        }

        private LabelsDrawingPanel Label
        {
            get { return Modal.Find<LabelsDrawingPanel>(_editor, "labelBox"); }
        }

        // Mouse and key events reach a control only through its protected On... methods.
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by the runtime type of the event args, so a MouseEventArgs
            // finds OnMouseMove(MouseEventArgs). If no such method exists, GetMethod returns null
            // and Invoke throws.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Picks an item kind in the list and clicks it onto the label at (x, y).</summary>
        private void Place(string kind, int x, int y)
        {
            ListView kinds = Modal.Find<ListView>(_editor, "listItems");
            // Single requires exactly one list entry whose Tag equals kind.
            kinds.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == kind).Selected = true;
            Raise(kinds, "OnClick", EventArgs.Empty);
            // The move comes before the click at the same point, so the panel has the cursor
            // position when the click arrives.
            Raise(Label, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            Raise(Label, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        private System.Collections.Generic.List<LabelItem> Items
        {
            get { return Label._displayedLabel.Template._labelItemsList; }
        }

        private void Open(string file)
        {
            _modal.File(file, "Open");
            Modal.Find<Button>(_editor, "btnLoad").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void A_label_made_in_the_editor_is_saved_and_opened_again()
        {
            string file = Path.Combine(_folder, "detail.xml");
            Modal.Find<DimentionEditor>(_editor, "edtLabelSize").Dimension = new SquareDimension(80, 50, MeasureSystem.Millimeter);
            Place("Name", 60, 60);
            Place("QRtext", 150, 150);
            Assert.Equal(new[] { "Name", "QRtext" }, Items.Select(i => i.Name));
            // Placing items marks the label changed; the save below must clear the flag.
            Assert.True(_editor.LabelChanged);

            Modal.Find<Control>(_editor, "nameFile").Text = file;
            Modal.Find<Button>(_editor, "btnSave").PerformClick();
            Assert.False(_editor.LabelChanged);
            // Clearing the list before Open makes the names checked afterwards come from the file.
            Items.Clear();
            Open(file);

            Assert.Equal(new[] { "Name", "QRtext" }, Items.Select(i => i.Name));
            // Tolerance of 3 decimal places on the 80 mm length.
            Assert.Equal(80, Label._displayedLabel.Template._dimension.Length.ToMillimeter, 3);
            // The queued handler clicks OK on the dialog that btnInfo opens.
            _modal.Then(about => Modal.Button(about, "OK").PerformClick());
            Modal.Find<Button>(_editor, "btnInfo").PerformClick();
            Assert.Empty(_modal.Unexpected);
        }

        [Fact]
        public void F10_changes_the_kind_of_the_selected_item_in_ItemChangeForm()
        {
            Place("Name", 60, 60);
            RectangleF placed = Label._displayedLabel.CalcItemRect(Items[0]);
            // A click at the centre of the placed item's rectangle must select it.
            Raise(Label, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, (int)(placed.X + placed.Width / 2), (int)(placed.Y + placed.Height / 2), 0));
            Assert.NotNull(Label._selectItem);
            // The handler checks that the item's current kind is preselected, deselects it,
            // selects TaskName and confirms with OK.
            _modal.Then(dialog =>
            {
                ListView kinds = ((ItemChangeForm)dialog).GetListItems();
                Assert.Equal("Name", (string)kinds.SelectedItems[0].Tag);
                kinds.SelectedItems[0].Selected = false;
                kinds.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "TaskName").Selected = true;
                dialog.DialogResult = DialogResult.OK;
            });
            Raise(Label, "OnKeyDown", new KeyEventArgs(Keys.F10));

            Assert.Equal("TaskName", Label._selectItem.Name);
            Assert.Empty(_modal.Unexpected);
        }

        private void Click(LabelItem item)
        {
            RectangleF rect = Label._displayedLabel.CalcItemRect(item);
            Raise(Label, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, (int)(rect.X + rect.Width / 2), (int)(rect.Y + rect.Height / 2), 0));
        }

        [Fact]
        public void A_text_item_selected_after_a_horizontal_line_shows_both_its_sizes()
        {
            Place("Name", 60, 60);
            // A 50 mm horizontal line at 5, 20 mm is added straight to the list, without going
            // through Place.
            Items.Add(new LabelItem("LineH", "", Rectangle.Empty, Items[0].Font, 0) { X = new MeasuredValue(5, MeasureSystem.Millimeter), Y = new MeasuredValue(20, MeasureSystem.Millimeter), Length = new MeasuredValue(50, MeasureSystem.Millimeter) });
            Control width = Modal.Find<Control>(_editor, "edtItemWidth");

            Click(Items[1]);
            Assert.Equal("LineH", Label._selectItem.Name);
            // The width editor is hidden while the line is selected and must be shown again for
            // the text item.
            Assert.False(width.Visible);
            Click(Items[0]);
            Assert.Equal("Name", Label._selectItem.Name);
            Assert.True(width.Visible);
        }

        [Fact]
        public void An_edit_to_the_selected_item_is_kept_when_Tab_or_a_new_item_selects_another()
        {
            string file = Path.Combine(_folder, "edited.xml");
            NamedValueEditor length = Modal.Find<NamedValueEditor>(_editor, "edtItemLength");
            Place("Name", 60, 60);
            Place("Text", 150, 150);
            // The 25 mm goes to Text, the item placed last; Tab then moves the selection to Name.
            length.Value = new MeasuredValue(25, MeasureSystem.Millimeter);
            Raise(Label, "OnKeyDown", new KeyEventArgs(Keys.Tab));
            Assert.Equal("Name", Label._selectItem.Name);
            // 30 mm is set on Name, then placing Number moves the selection on. The file must hold
            // 30 for Name and 25 for Text, showing both edits were kept.
            length.Value = new MeasuredValue(30, MeasureSystem.Millimeter);
            Place("Number", 60, 250);

            Modal.Find<Control>(_editor, "nameFile").Text = file;
            Modal.Find<Button>(_editor, "btnSave").PerformClick();
            Items.Clear();
            Open(file);
            // Lengths are rounded to 3 decimals before comparing, so small conversion error is
            // ignored.
            Assert.Equal(new[] { 30d, 25d }, Items.Take(2).Select(i => Math.Round(i.Length.ToMillimeter, 3)));
        }

        [Fact]
        public void Closing_with_changes_offers_to_save_them()
        {
            string file = Path.Combine(_folder, "scrap.xml");
            Modal.Find<Control>(_editor, "nameFile").Text = file;
            Place("Text", 60, 60);

            // OK is pressed on the close prompt, and the label must then be in the file named in
            // nameFile.
            _modal.Press("OK");
            Modal.Find<Button>(_editor, "btnExit").PerformClick();

            // The saved XML must hold the placed Text item's name.
            Assert.Contains("<name>Text</name>", File.ReadAllText(file));
            Assert.Empty(_modal.Unexpected);
        }
    }
}
