namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    /// <summary>
    /// Represent a generic pane of GUI.
    /// </summary>
    public interface IPane
    {
        /// <summary>
        /// Determines whether the active pane of action (such as Cut) can be performed.
        /// </summary>
        bool CanCut { get; }
        /// <summary>
        /// Determines whether the active pane of action (such as Copy) can be performed.
        /// </summary>
        bool CanCopy { get; }
        /// <summary>
        /// Determines whether the active pane of action (such as Paste) can be performed.
        /// </summary>
        bool CanPaste { get; }
        /// <summary>
        /// Determines whether the active pane of action (such as Delete) can be performed.
        /// </summary>
        bool CanDelete { get; }
        /// <summary>
        /// Cuts the selection and moves it to the <see cref="System.Windows.Forms.Clipboard"/>.
        /// </summary>
        void Cut();
        /// <summary>
        /// Copies the selection to the <see cref="System.Windows.Forms.Clipboard"/>.
        /// </summary>
        void Copy();
        /// <summary>
        /// Pastes in the contents of the <see cref="System.Windows.Forms.Clipboard"/> into the selection.
        /// </summary>
        void Paste();
        /// <summary>
        /// Deletes the selection from the pane.
        /// </summary>
        void Delete();
    }
}
