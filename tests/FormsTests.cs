/*
 * Drives the program's windows the way a user would, starting from a shown main window. Before
 * every test, fixed templates and history are also written to disk. A modal window blocks whoever
 * opened it until it closes, so OnDialog starts a UI timer first; the timer then acts on the
 * window and closes it. Nested calls handle a second window raised from inside a dialog. Parallel
 * runs are off because all tests share the static lists, the two files and the settings key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChatGPT.Forms;
using ChatGPT.WSControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChatGPT.Tests
{
    /// <summary>
    /// Each job run from the main window, as the program opens its windows; a modal window is
    /// handled by a timer that acts on it and closes it.
    /// </summary>
    public class FormsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own main window.
        /// </summary>
        private readonly MainForm main = new MainForm();

        public FormsTests()
        {
            // Both lists are reset and saved, so tests that reload from disk read exactly these
            // values.
            Templates.Data = new List<string> { "A {text}", "B {text} {text}" };
            History.Data = new List<WSLinkItem> { new WSLinkItem { MessageText = "first" }, new WSLinkItem { MessageText = "second" } };
            Templates.SaveTemplates();
            History.SaveHistory();
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        /// <summary>
        /// Searches nested controls too and uses the first match; PerformClick runs the handler at
        /// once, on this thread.
        /// </summary>
        private static void Click(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>
        /// The timer is the Windows Forms one, so its ticks run on the UI thread inside the modal
        /// loop that open starts. The first matching visible window is acted on once, then closed,
        /// which lets open return.
        /// </summary>
        private static void OnDialog(Func<Form, bool> match, Action open, Action<Form> act)
        {
            Exception error = null;
            bool found = false;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // LastOrDefault picks the most recently opened match, so an inner window wins
                    // over the dialog beneath it.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                    if (form == null) return;
                    timer.Stop();
                    found = true;
                    // An exception thrown in the tick would escape through the message loop, so it
                    // is held and rethrown below.
                    try { act(form); } catch (Exception ex) { error = ex; }
                    // Skipped when act has already closed the window, for example through its
                    // Close or Use button.
                    if (form.Visible) form.Close();
                };
                timer.Start();
                open();
            }
            if (error != null) throw error;
            // Fails when open returned without any matching window appearing.
            Assert.True(found, "no window was shown");
        }

        private static void ExpectMessage(Form form, string button)
        {
            // Matches any window whose type comes from the Windows Forms assembly itself, rather
            // than one of the program's forms.
            OnDialog(f => f.GetType().Assembly == typeof(Form).Assembly, () => Click(form, button), f => { });
        }

        private void OnTemplates(Action<TemplatesForm> act)
        {
            OnDialog(f => f is TemplatesForm, () => Click(main, "TemplatesButton"), f => act((TemplatesForm)f));
        }

        private void OnHistory(Action<HistoryForm> act)
        {
            OnDialog(f => f is HistoryForm, () => Click(main, "HistoryButton"), f => act((HistoryForm)f));
        }

        /// <summary>
        /// Checks that the list box, the in-memory list and the file agree. The reload replaces
        /// Data with the file's contents, so the last assert reads the file.
        /// </summary>
        private static void AssertTemplates(TemplatesForm form, params string[] expected)
        {
            Assert.Equal(expected, form.TemplatesListBox.Items.Cast<string>());
            Assert.Equal(expected, Templates.Data);
            Templates.LoadTemplates();
            Assert.Equal(expected, Templates.Data);
        }

        [Fact]
        public void MainFormOpensBothWindowsFilledFromSavedData()
        {
            OnTemplates(form =>
            {
                Assert.Equal(Templates.Data, form.TemplatesListBox.Items.Cast<string>());
                ExpectMessage(form, "Keys");
                Click(form, "Close");
                Assert.False(form.Visible);
            });
            OnHistory(form =>
            {
                Assert.Equal(History.Data, form.HistoryListBox.Items);
                Click(form, "Close");
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void AddRefusesAnEmptyOrKeylessTemplateAndSavesAGoodOne()
        {
            // Whitespace alone, and text without the {text} key, each raise a message and leave
            // list, data and file unchanged.
            OnTemplates(form =>
            {
                TextBox template = (TextBox)form.Controls.Find("Template", true)[0];
                template.Text = " ";
                ExpectMessage(form, "Add");
                template.Text = "no key";
                ExpectMessage(form, "Add");
                AssertTemplates(form, "A {text}", "B {text} {text}");
                template.Text = "C {text}";
                Click(form, "Add");
                AssertTemplates(form, "A {text}", "B {text} {text}", "C {text}");
            });
        }

        [Fact]
        public void DeleteNeedsASelectionAndDeleteAndClearKeepListDataAndFileAlike()
        {
            OnTemplates(form =>
            {
                // With no row selected, Delete only raises a message; after selecting row 0, "A
                // {text}" is removed.
                ExpectMessage(form, "Delete");
                form.TemplatesListBox.SelectedIndex = 0;
                Click(form, "Delete");
                AssertTemplates(form, "B {text} {text}");
                Click(form, "Clear");
                AssertTemplates(form);
            });
        }

        [Fact]
        public void UseNeedsASelectionThenFillsTheMessageBoxAndStoresTheRawTemplate()
        {
            main.UserText.Text = "hi";
            OnTemplates(form =>
            {
                ExpectMessage(form, "Use");
                form.TemplatesListBox.SelectedIndex = 1;
                Click(form, "Use");
                Assert.False(form.Visible);
            });
            // Each {text} is replaced by the message box's text: "B {text} {text}" with "hi" gives
            // "B hi hi".
            Assert.Equal("B hi hi", main.UserText.Text);
            Assert.Equal("B {text} {text}", Settings.Key.GetValue("last_template"));
        }

        [Fact]
        public void HistoryListScrollsAndAClickSelectsTheRowUnderThePointer()
        {
            History.Data = Enumerable.Range(0, 50).Select(i => new WSLinkItem { MessageText = "entry " + i }).ToList();
            OnHistory(form =>
            {
                WSLinksListBox box = form.HistoryListBox;
                // Items_Added sets the height to Count × RowHeight, so dividing by 50 gives one
                // row's height.
                int row = box.AutoScrollMinSize.Height / 50;
                Assert.Equal(770, box.AutoScrollMinSize.Width);
                Assert.True(box.AutoScrollMinSize.Height > box.ClientSize.Height);
                // The setter takes positive offsets; reading it back gives -10 × row.
                box.AutoScrollPosition = new Point(0, 10 * row);
                MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // OnMouseClick is protected, so it is called through reflection. With 17-pixel
                // rows, y = 25, and (25 + 170) / 17 = 11, the row under the pointer.
                onMouseClick.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, row + row / 2, 0) });
                Assert.Same(History.Data[11], box.SelectedItem);
            });
        }

        [Fact]
        public void CopyNeedsASelectionAndCopiesTheSelectedAnswer()
        {
            // A known value shows that Copy with no selection leaves the clipboard alone.
            Clipboard.SetText("untouched");
            OnHistory(form =>
            {
                ExpectMessage(form, "Copy");
                Assert.Equal("untouched", Clipboard.GetText());
                form.HistoryListBox.SelectedIndex = 1;
                ExpectMessage(form, "Copy");
                Assert.Equal("second", Clipboard.GetText());
            });
        }

        [Fact]
        public void ClearEmptiesTheListTheDataAndTheFile()
        {
            OnHistory(form =>
            {
                form.HistoryListBox.SelectedIndex = 0;
                Click(form, "Clear");
                Assert.Empty(form.HistoryListBox.Items);
                // With no items left, SelectedItem must come back null.
                Assert.Null(form.HistoryListBox.SelectedItem);
            });
            Assert.Empty(History.Data);
            History.LoadHistory();
            Assert.Empty(History.Data);
        }

        [Fact]
        public void SavedDataComesBackInOrderAndNoFileGivesAnEmptyList()
        {
            Templates.LoadTemplates();
            History.LoadHistory();
            Assert.Equal(new[] { "A {text}", "B {text} {text}" }, Templates.Data);
            Assert.Equal(new[] { "first", "second" }, History.Data.Select(item => item.MessageText));
            // Once the files are gone, loading must give empty lists rather than fail.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates.json"));
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "history.json"));
            Templates.LoadTemplates();
            History.LoadHistory();
            Assert.Empty(Templates.Data);
            Assert.Empty(History.Data);
        }
    }
}
