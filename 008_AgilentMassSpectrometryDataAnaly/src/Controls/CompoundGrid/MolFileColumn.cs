/*
 * Plain text-box column type that adds no behavior beyond the base constructor.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid
{
    using System.Windows.Forms;

    public class MolFileColumn : DataGridViewTextBoxColumn
    {
        public MolFileColumn() :
            base()
        {
        }
    }
}
