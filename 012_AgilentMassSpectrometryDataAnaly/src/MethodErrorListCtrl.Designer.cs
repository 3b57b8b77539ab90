namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    partial class MethodErrorListCtrl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance487 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance488 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance489 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance490 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance491 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance492 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance493 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance494 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance495 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance496 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance497 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance498 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodErrorListCtrl));
            this.m_grid = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodErrorListGridCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            appearance487.BackColor = System.Drawing.SystemColors.Window;
            appearance487.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_grid.DisplayLayout.Appearance = appearance487;
            this.m_grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance488.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance488.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance488.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance488.BorderColor = System.Drawing.SystemColors.Window;
            this.m_grid.DisplayLayout.GroupByBox.Appearance = appearance488;
            appearance489.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance489;
            this.m_grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance490.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance490.BackColor2 = System.Drawing.SystemColors.Control;
            appearance490.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance490.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_grid.DisplayLayout.GroupByBox.PromptAppearance = appearance490;
            this.m_grid.DisplayLayout.MaxColScrollRegions = 1;
            this.m_grid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance491.BackColor = System.Drawing.SystemColors.Highlight;
            appearance491.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_grid.DisplayLayout.Override.ActiveCellAppearance = appearance491;
            appearance492.BackColor = System.Drawing.SystemColors.Highlight;
            appearance492.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_grid.DisplayLayout.Override.ActiveRowAppearance = appearance492;
            this.m_grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.m_grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance493.BackColor = System.Drawing.SystemColors.Window;
            this.m_grid.DisplayLayout.Override.CardAreaAppearance = appearance493;
            appearance494.BorderColor = System.Drawing.Color.Silver;
            appearance494.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.m_grid.DisplayLayout.Override.CellAppearance = appearance494;
            this.m_grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.m_grid.DisplayLayout.Override.CellPadding = 0;
            appearance495.BackColor = System.Drawing.SystemColors.Control;
            appearance495.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance495.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance495.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance495.BorderColor = System.Drawing.SystemColors.Window;
            this.m_grid.DisplayLayout.Override.GroupByRowAppearance = appearance495;
            appearance496.TextHAlign = Infragistics.Win.HAlign.Left;
            this.m_grid.DisplayLayout.Override.HeaderAppearance = appearance496;
            this.m_grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.m_grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance497.BackColor = System.Drawing.SystemColors.Window;
            appearance497.BorderColor = System.Drawing.Color.Silver;
            this.m_grid.DisplayLayout.Override.RowAppearance = appearance497;
            this.m_grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance498.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance498;
            this.m_grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.m_grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Deferred;
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Name = "m_grid";
            // 
            // MethodErrorListCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.Name = "MethodErrorListCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
