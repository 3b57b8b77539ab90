/*
 * A Windows Forms control that lets the user pick an integrator type from a drop-down list and
 * raises IntegratorTypeChanged when the selection changes. Before the control is created, a value
 * that is set is held in a nullable field. On creation, the combo box is filled from the
 * configured visible integrators, that held value is selected, and the field is cleared. After
 * that, the property reads and writes the combo box selection directly. The original type is a
 * separate stored value that Reset restores and that the getter falls back to when nothing is
 * selected.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class IntegratorTypeControl : UserControl {
        /// <summary>
        /// Key under which the event's handlers are stored in the component's Events list.
        /// </summary>
        private static object EvtKeyIntegratorTypeChanged = new object();
        private IntegratorType m_originalIntegratorType;
        private IContainer components;
        private ComboBox m_comboBox;
        /// <summary>
        /// Holds the pending value until creation. It starts as Agile2, so a control created
        /// without a prior set still selects Agile2.
        /// </summary>
        private IntegratorType? m_integratorType = IntegratorType.Agile2;

        public IntegratorTypeControl() {
            this.InitializeComponent();
        }

        public event EventHandler IntegratorTypeChanged {
            add {
                this.Events.AddHandler(EvtKeyIntegratorTypeChanged, value);
            }
            remove {
                this.Events.RemoveHandler(EvtKeyIntegratorTypeChanged, value);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            Label label;
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.IntegratorTypeControl));
            this.m_comboBox = new ComboBox();
            label = new Label();
            this.SuspendLayout();
            manager.ApplyResources(label, "label");
            label.Name = "label";
            manager.ApplyResources(this.m_comboBox, "m_comboBox");
            this.m_comboBox.DisplayMember = "DisplayText";
            this.m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.ValueMember = "Value";
            this.m_comboBox.SelectedValueChanged += new EventHandler(this.OnComboBoxSelectedValueChanged);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.m_comboBox);
            base.Controls.Add(label);
            base.MinimumSize = new System.Drawing.Size(250, 0x35);
            base.Name = "IntegratorTypeControl";
            this.ResumeLayout(false);
        }

        protected virtual void OnPropertyChanged(object key) {
            Delegate delegate2 = this.Events[key];
            if (delegate2 != null) {
                // Invokes every handler combined under the key, passing this control and empty
                // arguments.
                delegate2.DynamicInvoke(new object[] { this, EventArgs.Empty });
            }
        }

        protected override void OnCreateControl() {
            base.OnCreateControl();
            // The combo box must be filled and selected before the field is nulled, because
            // afterwards the getter reads only the combo box.
            this.UpdateComboBox(this.m_integratorType);
            this.m_integratorType = null;
        }

        private void OnComboBoxSelectedValueChanged(object sender, EventArgs e) {
            this.OnPropertyChanged(EvtKeyIntegratorTypeChanged);
        }

        public void Reset() {
            this.IntegratorType = this.m_originalIntegratorType;
        }

        private void UpdateComboBox(IntegratorType? type) {
            // The items are added only on the first call, and later calls only move the selection.
            if (this.m_comboBox.Items.Count == 0) {
                IntegratorType[] visibleIntegrators = MethodTableConfiguration.GetVisibleIntegrators();
                if (visibleIntegrators != null) {
                    for (int i = 0; i < visibleIntegrators.Length; i++) {
                        EnumItem<IntegratorType> item = new EnumItem<IntegratorType>(visibleIntegrators[i]);
                        this.m_comboBox.Items.Add(item);
                    }
                }
            }
            if (type.HasValue) {
                bool flag = false;
                for (int j = 0; j < this.m_comboBox.Items.Count; j++) {
                    EnumItem<IntegratorType> item2 = this.m_comboBox.Items[j] as EnumItem<IntegratorType>;
                    if (item2.Value == type) {
                        // Setting SelectedIndex raises SelectedValueChanged, so
                        // IntegratorTypeChanged also fires on creation and on programmatic sets.
                        this.m_comboBox.SelectedIndex = j;
                        flag = true;
                        break;
                    }
                }
                // A type that is not among the visible integrators is appended as an extra item so
                // it can still be shown and selected.
                if (!flag) {
                    EnumItem<IntegratorType> item3 = new EnumItem<IntegratorType>(type.Value);
                    int num2 = this.m_comboBox.Items.Add(item3);
                    this.m_comboBox.SelectedIndex = num2;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntegratorType IntegratorType {
            get {
                if (this.Created) {
                    EnumItem<IntegratorType> selectedItem = this.m_comboBox.SelectedItem as EnumItem<IntegratorType>;
                    // This happens when nothing is selected, for example when no visible
                    // integrators were configured and no value was ever set.
                    if (selectedItem == null) {
                        return this.m_originalIntegratorType;
                    }
                    return selectedItem.Value;
                }
                if (this.m_integratorType.HasValue) {
                    return this.m_integratorType.Value;
                }
                return IntegratorType.Agile2;
            }
            set {
                // Once the control is created, the value goes straight into the selection and is
                // no longer buffered.
                if (this.Created) {
                    this.UpdateComboBox(new IntegratorType?(value));
                } else {
                    this.m_integratorType = new IntegratorType?(value);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntegratorType OriginalIntegratorType {
            get {
                return this.m_originalIntegratorType;
            }
            set {
                this.m_originalIntegratorType = value;
            }
        }
    }
}
