using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    /// <summary>
    /// Opens the peak list editor for the peak properties of a spectrum and runs the command that stores the
    /// new peaks. The value handed back to the property grid is the shown one: a grid may refuse a value of
    /// another type than the property's (Mono's does), and SetValue leaves the shown value alone.
    /// </summary>
    public sealed class SpectrumUITypeEditor : UITypeEditor
    {
        private static readonly SpectrumUITypeEditor s_instance = new SpectrumUITypeEditor();

        private SpectrumUITypeEditor()
        {
        }

        public static SpectrumUITypeEditor GetInstance()
        {
            return s_instance;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SpectrumValues values = value as SpectrumValues;
            if (null == values)
            {
                return value;
            }
            using (SpectrumEditor editor = new SpectrumEditor())
            {
                editor.Initialize(values);
                IWindowsFormsEditorService service = (null != provider)
                    ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
                DialogResult result = (null != service) ? service.ShowDialog(editor) : editor.ShowDialog(values.SpectrumObject.Control);
                if (DialogResult.OK == result && editor.IsDirty)
                {
                    Utils.Utilities.ExecuteCommand(values.SpectrumObject.Control, editor.CreateCommand(values.SpectrumObject.UIContext.AppContext));
                }
            }
            return value;
        }
    }
}
