/*
 * A form, laid out entirely in its constructor, for editing a compound's MOL text. The caller runs
 * Initialize before showing it. Initialize reads the stored text under the context's lock and
 * records whether the text should start out selected, and OnShown applies that choice once the
 * form appears. The Load button can replace the text with the contents of a file. After the form
 * closes, the caller reads Value, which turns text that is only whitespace into null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid {
    /// <summary>
    /// Edits the MOL text of a compound. The text can be typed or pasted, or loaded from a .mol file;
    /// <see cref="Value"/> is the edited text, null when it is blank.
    /// </summary>
    internal sealed class MolFileEditDialog : Form {

        private TextBox m_textBox;
        private Button m_buttonLoad;
        private Button m_buttonOk;
        private Button m_buttonCancel;
        private bool m_selectAll;

        public MolFileEditDialog() {
            m_textBox = new TextBox();
            m_buttonLoad = new Button();
            m_buttonOk = new Button();
            m_buttonCancel = new Button();

            // Enter inserts a line break, and wrapping is off, so each fixed-column MOL line stays
            // on one screen row; the monospace font keeps those columns aligned.
            m_textBox.Multiline = true;
            m_textBox.ScrollBars = ScrollBars.Both;
            m_textBox.WordWrap = false;
            m_textBox.AcceptsReturn = true;
            m_textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            m_textBox.SetBounds(12, 12, 456, 300);
            // Anchored on all four sides, the text box grows with the form while the buttons stay
            // pinned to the bottom edge.
            m_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_buttonLoad.SetBounds(12, 324, 90, 25);
            m_buttonLoad.Text = "&Load...";
            m_buttonLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_buttonLoad.Click += new EventHandler(ButtonLoad_Click);
            m_buttonOk.SetBounds(312, 324, 75, 25);
            m_buttonOk.Text = "OK";
            // Setting DialogResult on the OK and Cancel buttons closes a modally shown form with
            // that result, so they need no Click handlers; CancelButton also maps Escape to
            // Cancel.
            m_buttonOk.DialogResult = DialogResult.OK;
            m_buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_buttonCancel.SetBounds(393, 324, 75, 25);
            m_buttonCancel.Text = "Cancel";
            m_buttonCancel.DialogResult = DialogResult.Cancel;
            m_buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { m_textBox, m_buttonLoad, m_buttonOk, m_buttonCancel });
            CancelButton = m_buttonCancel;
            ClientSize = new Size(480, 361);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Utilities.GetColumnHeaderText(Utilities.ReferenceDataSet.Compound.MolFileColumn.ColumnName);
        }

        /// <summary>
        /// Loads the compound's MOL text into the dialog.
        /// </summary>
        internal void Initialize(AppContext context, int compoundId, bool selectAll) {
            string mol;
            // Only the library read is inside the lock on the shared context object; the text box
            // update after it runs unlocked.
            lock (context.LockObject) {
                mol = context.LibraryAccess.GetCompoundProperty(compoundId, Utilities.ReferenceDataSet.Compound.MolFileColumn.ColumnName) as string;
            }
            // Collapsing CRLF to LF before expanding LF keeps carriage returns from doubling:
            // "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc" on Windows. A null or
            // non-string property gives an empty box.
            m_textBox.Text = (null != mol) ? mol.Replace("\r\n", "\n").Replace("\n", Environment.NewLine) : string.Empty;
            // Selection is not set here; it is applied in OnShown, after the form is displayed.
            m_selectAll = selectAll;
        }

        /// <summary>
        /// The edited MOL text, or null when blank.
        /// </summary>
        internal string Value {
            get {
                string text = m_textBox.Text;
                // "  \r\n " gives null; any other text is returned unchanged, including its
                // surrounding whitespace and Environment.NewLine line endings.
                return (0 == text.Trim().Length) ? null : text;
            }
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            if (m_selectAll) {
                m_textBox.SelectAll();
            } else {
                // Places the caret at the start with nothing selected.
                m_textBox.Select(0, 0);
            }
        }

        private void ButtonLoad_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Filter = "MOL (*.mol)|*.mol|" + Properties.Resources.Label_AllFiles + " (*.*)|*.*";
                if (DialogResult.OK == ofd.ShowDialog(this)) {
                    try {
                        // Line endings are normalized the same way as in Initialize. If the read
                        // fails with an I/O or access error, the current text stays in place and
                        // the error is shown; other exception types are not caught here.
                        m_textBox.Text = System.IO.File.ReadAllText(ofd.FileName).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                    } catch (System.IO.IOException ex) {
                        Utilities.ShowExceptionMessage(this, ex);
                    } catch (UnauthorizedAccessException ex) {
                        Utilities.ShowExceptionMessage(this, ex);
                    }
                }
            }
        }
    }
}
