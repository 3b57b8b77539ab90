/*
 * Applies a batch of property edits to existing compounds, then writes one last-edit timestamp for
 * each distinct compound key touched. After that it raises a properties-changed event listing both
 * the edits and the timestamps. Undo reverses the timestamps and then the edits, each in reverse
 * order, and Redo reapplies the edits before restamping the timestamps with the current time.
 * Every pass runs while holding the context's lock object.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands {
    [CommandClass]
	public class SetCompoundProperty : CommandBase {

        private List<CompoundProperty> m_properties;
        /// <summary>
        /// Timestamp properties built by Do, one for each distinct key; Undo and Redo reuse these
        /// objects instead of building new ones.
        /// </summary>
        private List<CompoundProperty> m_lastEdit;
        
        [CommandEntry]
		public SetCompoundProperty(AppContext context, CompoundProperty[] properties): base(context) {
            m_properties = properties == null ? new List<CompoundProperty>(): new List<CompoundProperty>(properties);
            m_lastEdit = new List<CompoundProperty>();
		}

        public SetCompoundProperty(AppContext context): this(context, null) { }

        public SetCompoundProperty(AppContext context, int compoundId, string name, object value): 
            this(context, new CompoundProperty[]{new CompoundProperty(compoundId, name, value)}) { }

        public override bool Reversible {
			get { return true; }
		}


		public override object Do() {
            AppContext context = this.Context;
            LibraryAccessBase provider = context.LibraryAccess;
            LibraryDataSet dataSet = Utilities.ReferenceDataSet;

            // Only the keys matter here, and the value 1 is ignored. Edits whose keys compare
            // equal share one timestamp, so three edits with two distinct keys add two entries to
            // m_lastEdit.
            Dictionary<CompoundKey, int> touched = new Dictionary<CompoundKey, int>();
			lock (context.LockObject) {
                for (int i = 0; i < m_properties.Count; i++) {
                    CompoundKey key = m_properties[i].GetKey();
                    touched[key] = 1;
                    m_properties[i].Do(provider);
                }

                // One time value for the whole batch, so every compound touched gets the same
                // last-edit time.
                DateTime now = DateTime.Now;
                foreach (CompoundKey key in touched.Keys) {
                    // Built from the key's CompoundId alone and applied through the same provider
                    // path as the edits.
                    CompoundProperty property = new CompoundProperty(key.CompoundId, dataSet.Compound.LastEditDateTimeColumn.ColumnName, now);
                    property.Do(provider);
                    m_lastEdit.Add(property);
                }

                // Edits come first and timestamps after, so listeners see every property that
                // changed, including the last-edit column.
                List<CompoundProperty> list = new List<CompoundProperty>();
                list.AddRange(m_properties);
                list.AddRange(m_lastEdit);

                context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(list));
			}
			return null;
		}

		public override object Undo() {
			AppContext context = this.Context;
			LibraryAccessBase provider = context.LibraryAccess;
			lock (context.LockObject) {
                // Timestamps were written last in Do, so they are undone first. The edits are then
                // undone from last to first, so each undo runs in the reverse of the order its Do
                // ran.
                for (int i = m_lastEdit.Count - 1; 0 <= i; i--) {
                    m_lastEdit[i].Undo(provider);
                }

                for (int i = m_properties.Count - 1; 0 <= i; i--) {
                    m_properties[i].Undo(provider);
                }

                List<CompoundProperty> list = new List<CompoundProperty>();
                list.AddRange(m_properties);
                list.AddRange(m_lastEdit);

                context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(list));
			}
			return null;
		}

		public override object Redo() {
			AppContext context = this.Context;
			lock (context.LockObject) {
                for (int i = 0; i < m_properties.Count; i++) {
                    m_properties[i].Redo(context.LibraryAccess);
                }

                DateTime now = DateTime.Now;
                for (int i = 0; i < m_lastEdit.Count; i++) {
                    // The value is replaced before Redo so the timestamp records when the redo
                    // happened instead of the original Do time.
                    m_lastEdit[i].Value = now;
                    m_lastEdit[i].Redo(context.LibraryAccess);
                }
                    
                List<CompoundProperty> list = new List<CompoundProperty>();
                list.AddRange(m_properties);
                list.AddRange(m_lastEdit);
                
                context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(list));
			}
			return null;
		}

        /// <summary>
        /// Returns only the caller's edits; the last-edit timestamps are left out and are rebuilt
        /// by Do.
        /// </summary>
        public override object[] GetParameters() {
            return new Object[] { new CompoundPropertyParameter(m_properties) };
        }
	}
}
