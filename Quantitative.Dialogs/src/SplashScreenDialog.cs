using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Splash screen of the suite's programs: the product, the program (SubApp) and its version, read from the
    /// attributes of AssemblyToShow. Programs derive their own splash from it and hand its type to
    /// <see cref="SplashScreen.Show"/>.
    /// </summary>
    public class SplashScreenDialog : Form
    {
        private Assembly m_assembly;
        private string m_subApp;
        private Label m_labelProduct;
        private Label m_labelSubApp;
        private Label m_labelVersion;

        public SplashScreenDialog()
        {
            m_labelProduct = new Label();
            m_labelSubApp = new Label();
            m_labelVersion = new Label();

            m_labelProduct.SetBounds(16, 24, 368, 28);
            m_labelProduct.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            m_labelSubApp.SetBounds(16, 60, 368, 24);
            m_labelSubApp.Font = new Font(this.Font.FontFamily, 11f);
            m_labelVersion.SetBounds(16, 96, 368, 20);

            this.Controls.AddRange(new Control[] { m_labelProduct, m_labelSubApp, m_labelVersion });
            this.ClientSize = new Size(400, 140);
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = SystemColors.Window;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
        }

        /// <summary>
        /// The assembly whose product and version are shown.
        /// </summary>
        public Assembly AssemblyToShow
        {
            get { return m_assembly; }
            set { m_assembly = value; }
        }

        /// <summary>
        /// The name of the program within the product.
        /// </summary>
        public string SubApp
        {
            get { return m_subApp; }
            set { m_subApp = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Assembly assembly = m_assembly ?? Assembly.GetEntryAssembly() ?? GetType().Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            m_labelProduct.Text = (null != product) ? product.Product : assembly.GetName().Name;
            m_labelSubApp.Text = m_subApp;
            m_labelVersion.Text = "Version " + assembly.GetName().Version;
        }
    }
}
