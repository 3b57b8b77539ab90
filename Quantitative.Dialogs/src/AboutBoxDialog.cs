using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// About box of the suite's programs: shows the product, the program (SubApp), its version and
    /// copyright, read from the attributes of AssemblyToShow (the entry assembly by default).
    /// </summary>
    public class AboutBoxDialog : Form
    {
        private Assembly m_assembly;
        private string m_subApp;
        private Label m_labelProduct;
        private Label m_labelVersion;
        private Label m_labelCopyright;
        private Button m_buttonOK;

        public AboutBoxDialog()
        {
            m_labelProduct = new Label();
            m_labelVersion = new Label();
            m_labelCopyright = new Label();
            m_buttonOK = new Button();

            m_labelProduct.SetBounds(12, 12, 360, 24);
            m_labelProduct.Font = new Font(this.Font, FontStyle.Bold);
            m_labelVersion.SetBounds(12, 40, 360, 20);
            m_labelCopyright.SetBounds(12, 64, 360, 20);
            m_buttonOK.SetBounds(297, 96, 75, 23);
            m_buttonOK.Text = "OK";
            m_buttonOK.DialogResult = DialogResult.OK;

            this.Controls.AddRange(new Control[] { m_labelProduct, m_labelVersion, m_labelCopyright, m_buttonOK });
            // OK is both the accept and the cancel button, so Enter and Esc each close the dialog
            // with DialogResult.OK.
            this.AcceptButton = m_buttonOK;
            this.CancelButton = m_buttonOK;
            this.ClientSize = new Size(384, 131);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The assembly whose product, version and copyright are shown.
        /// </summary>
        public Assembly AssemblyToShow
        {
            get { return m_assembly; }
            set { m_assembly = value; }
        }

        /// <summary>
        /// The name of the program within the product, shown after the product name.
        /// </summary>
        public string SubApp
        {
            get { return m_subApp; }
            set { m_subApp = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // An unset AssemblyToShow falls back to the entry assembly. When that is null too, it
            // falls back to the assembly that holds this dialog.
            Assembly assembly = m_assembly ?? Assembly.GetEntryAssembly() ?? GetType().Assembly;
            AssemblyName name = assembly.GetName();

            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            // A missing or empty product attribute falls back to the assembly's simple name. For
            // example, product "Suite" with SubApp "Editor" gives "Suite - Editor", and the window
            // caption becomes "About Suite - Editor".
            string title = (product != null && !String.IsNullOrEmpty(product.Product)) ? product.Product : name.Name;
            if (!String.IsNullOrEmpty(m_subApp))
                title = title + " - " + m_subApp;

            this.Text = "About " + title;
            m_labelProduct.Text = title;
            m_labelVersion.Text = "Version " + name.Version;
            m_labelCopyright.Text = (copyright != null) ? copyright.Copyright : String.Empty;
            // The base call comes after the texts are set, so Load handlers see the filled labels.
            base.OnLoad(e);
        }
    }
}
