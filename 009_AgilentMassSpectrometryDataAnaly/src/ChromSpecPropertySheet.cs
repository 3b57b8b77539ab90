/*
 * Property sheet that, after its base Apply runs, refreshes an optionally assigned
 * QuantChromSpecControl from that control's Properties, and owns a help map that it releases on
 * disposal.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
internal class ChromSpecPropertySheet : Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.PropertySheet
{
    public ChromSpecPropertySheet()
    {
        this.InitializeComponent();
        this.m_help = new ControlHelpMap(
            this, 5137 );
    } //endm
    protected override void Dispose(bool disposing)
    {
        // Setting the field to null after disposal makes a repeated Dispose(true) call skip the
        // help map.
        if( disposing && null != m_help )
        {
            m_help.Dispose();
            m_help = null;
        }
        base.Dispose( disposing );
    } //endm

    /// <summary>
    /// Set by internal users only
    /// </summary>
    internal QuantChromSpecControl Control
    {
        set { this.m_control = value; }
    } //endm
    QuantChromSpecControl m_control;
    UIUtils.ControlHelpMap m_help;

    protected override void OnApply()
    {
        base.OnApply();
        // With no control assigned, Apply does only the base behavior.
        if( null != this.m_control )
        {
            this.m_control.Properties.UpdateControl( this.m_control );
        }
    } //endm

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager( typeof( ChromSpecPropertySheet ) );
        this.SuspendLayout();
        resources.ApplyResources( this, "$this" );
        this.Name = "ChromSpecPropertySheet";
        this.ResumeLayout( false );
    } //endm
}
}
