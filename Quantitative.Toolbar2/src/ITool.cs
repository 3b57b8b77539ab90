using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2
{
    /// <summary>One menu item, toolbar button, text box or combo box of a tool.</summary>
    public interface ITool
    {
        /// <summary>The tool id of the definition, e.g. "File.Open".</summary>
        string Id { get; }
        bool Enabled { get; set; }
        bool Checked { get; set; }
    }

    /// <summary>A tool shown as a text box.</summary>
    public interface ITextBox : ITool
    {
        string Text { get; set; }
    }

    /// <summary>A tool shown as a drop-down list.</summary>
    public interface IComboBox : ITool
    {
        object SelectedItem { get; set; }
        bool DroppedDown { get; }
        void Clear();
        void Add(object item);
    }

    /// <summary>
    /// Gives each tool its state and carries it out. The UI state object is the one the
    /// ToolManager was given.
    /// </summary>
    public interface IToolHandler
    {
        void SetState(ITool tool, object uiState);
        void Execute(ITool tool, object uiState);
    }

    /// <summary>Events of text box tools, for a handler that also implements it.</summary>
    public interface IToolTextBoxHandler
    {
        void Enter(ITextBox textBox, object uiState);
        void KeyPress(ITextBox textBox, KeyPressEventArgs e, object uiState);
        void Leave(ITextBox textBox, object uiState);
        void TextChanged(ITextBox textBox, object uiState);
    }

    /// <summary>Events of combo box tools, for a handler that also implements it.</summary>
    public interface IToolComboBoxHandler
    {
        void DropDown(IComboBox comboBox, object uiState);
        void DropDownClosed(IComboBox comboBox, object uiState);
        void SelectedIndexChanged(IComboBox comboBox, object uiState);
    }
}
