/*
 * Static WinForms helpers with no shared state. They fill a combo box from a text file, show a
 * splash image for the life of a using block, insert text or a line break at a text box caret,
 * commit checkbox edits in a grid at once, and report whether a bound boolean column is all
 * checked or all unchecked.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Evtenia.Utils
{
    internal static class FormsUtils
    {
        public delegate void VoidDelegate();

        /// <summary>
        /// Existing items are cleared first, then one item is added per file line; an empty file
        /// leaves the combo empty.
        /// </summary>
        public static void FillComboFromFile(ComboBox cBox1, string StrFilePath)
        {
            StreamReader SRgeader = new StreamReader(StrFilePath);
            string StrRead = SRgeader.ReadLine();
            cBox1.Items.Clear();
            while (StrRead != null)
            {
                cBox1.Items.Add(StrRead);
                StrRead = SRgeader.ReadLine();
            }
            SRgeader.Close();
        } //FillComboFromFile

        /// <summary>
        /// The image shows in a borderless, centred form as soon as the object is built, and it
        /// closes on Dispose.
        /// </summary>
        internal class AutoSplashScreen : IDisposable
        {
            private Form splashDialog = new Form();

            internal AutoSplashScreen(System.Drawing.Image splashImage)
            {
                splashDialog.FormBorderStyle = FormBorderStyle.None;
                splashDialog.StartPosition = FormStartPosition.CenterScreen;
                splashDialog.Cursor = Cursors.AppStarting;
                splashDialog.ShowInTaskbar = false;
                PictureBox picturebox = new PictureBox();
                picturebox.Image = splashImage;
                picturebox.BorderStyle = BorderStyle.None;
                // splashImage must not be null, because its size sets the bounds of both the
                // picture and the form.
                picturebox.SetBounds(0, 0, picturebox.Image.Width, picturebox.Image.Height);
                picturebox.Parent = splashDialog;
                splashDialog.SetBounds(0, 0, picturebox.Width, picturebox.Height, BoundsSpecified.Size);
                splashDialog.Show();
                splashDialog.Update();
            }

            /// <summary>
            /// This is an explicit interface implementation, so Dispose is reached only through
            /// IDisposable, such as by a using statement.
            /// </summary>
            void IDisposable.Dispose()
            {
                splashDialog.Close();
            }
        }

        public static void AddCustomTextToTextBox(string strCustomText, TextBoxBase txtBox)
        {
            string strOldText = txtBox.Text;
            // The selection is replaced: "abcdef" with SelectionStart 2, SelectionLength 2 and
            // text "XY" gives "abXYef", with the caret at 4.
            string strNewText = strOldText.Substring(0, txtBox.SelectionStart) + strCustomText +
                                strOldText.Substring(txtBox.SelectionStart + txtBox.SelectionLength);
            int intNewCaretPos = txtBox.SelectionStart + strCustomText.Length;
            txtBox.Text = strNewText;
            txtBox.SelectionStart = intNewCaretPos;
            txtBox.ScrollToCaret();
        }

        public static void AddNewLine(TextBox textBox)
        {
            int selectStart = textBox.SelectionStart;
            string text = textBox.Text;
            textBox.Text = text.Substring(0, selectStart) + "\r\n" +  
                text.Substring(selectStart, text.Length - selectStart);
            // Adding 2 puts the caret after the CRLF; e.g. caret 3 in "abcdef" gives "abc\r\ndef"
            // with the caret at 5.
            textBox.Select(selectStart + 2, 0);
            textBox.ScrollToCaret();
        }

        internal static void ForceCommitOnCheckBoxStateChange(DataGridView dataGridView)
        {
            // Each call adds one more subscription to that grid.
            dataGridView.CurrentCellDirtyStateChanged += dataGridView_CurrentCellDirtyStateChanged;
        }

        private static void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            // Committing while the cell is dirty applies each click at once, rather than when the
            // cell loses focus.
            if (dataGridView != null && dataGridView.IsCurrentCellDirty && dataGridView.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        internal static void GetColumnSelectionState(DataGridView dataGridView, int colIndex, out bool bAllChecked, out bool bAllUnchecked)
        {
            // Both flags start true, so a grid with no data rows reports both.
            bAllChecked = bAllUnchecked = true;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.IsNewRow) continue;
                // Each row must be bound to a DataRowView whose column holds a bool; a DBNull
                // value fails the cast.
                bool bIsChecked = (bool)((DataRowView)row.DataBoundItem).Row[colIndex];
                if (bIsChecked) bAllUnchecked = false; else bAllChecked = false;
                if (!bAllUnchecked && !bAllChecked)
                {
                    break;
                }
            }
        }
    }
}
