/*
 * Creates a new compound in the library through the context's provider, applies the queued
 * properties to it, stamps its last-edit time and raises a compound-count change. Do asks the
 * provider for the next new id, and Undo and Redo reuse that id to delete and recreate the same
 * compound. Properties can be passed to the constructor or added with SetProperty before Do runs.
 * All provider work happens while holding the context's lock object.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands {
	[CommandClass]
	public sealed class NewCompound : CommandBase {

		/// <summary>
		/// Set only by Do and then reused by Undo and Redo, so Do must run before either of them.
		/// </summary>
		private int m_compoundId;
		private List<CompoundProperty> m_properties;

		[CommandEntry]
		public NewCompound(AppContext context, CompoundProperty[] properties): base(context) {
			m_properties = new List<CompoundProperty>();
			if (properties != null) {
				m_properties.AddRange(properties);
			}
		}

		public NewCompound(AppContext context): this(context, null) {}

		public void SetProperty(string name, object value) {
			// The id given here is not kept: Do replaces each property with a copy carrying the id
			// it allocates, since the compound does not exist yet.
			m_properties.Add(new CompoundProperty(-1, name, value));
		}

		public int CompoundId {
            get { return m_compoundId; }
        }

		public override bool Reversible {
			get { return true; }
		}

		public override object Do() {
			AppContext context = this.Context;
			LibraryAccessBase provider = context.LibraryAccess;
            LibraryDataSet dataSet = Utilities.ReferenceDataSet;
			lock (context.LockObject) {
				m_compoundId = provider.FindNextNewCompoundId();
				provider.NewCompound(m_compoundId, -1);
				for (int i = 0; i < m_properties.Count; i++) {
					// The copy is stored back into the list, so Redo and GetParameters use
					// properties that carry the real compound id.
					m_properties[i] = new CompoundProperty(m_compoundId, m_properties[i].Name, m_properties[i].Value);
					m_properties[i].Do(provider);
				}
                
                // Called with DateTime.Now on each Do and Redo, so a redone compound shows the
                // time of the redo.
                provider.SetCompoundProperty(m_compoundId, dataSet.Compound.LastEditDateTimeColumn.ColumnName, DateTime.Now);

				context.OnCompoundCountChanged(EventArgs.Empty);
			}
			return null;
		}

		public override object Undo() {
			AppContext context = this.Context;
			LibraryAccessBase provider = context.LibraryAccess;
			lock (context.LockObject) {
				provider.DeleteCompound(m_compoundId);
				context.OnCompoundCountChanged(EventArgs.Empty);
			}
			return null;
		}

		public override object Redo() {
			AppContext context = this.Context;
            LibraryDataSet dataSet = Utilities.ReferenceDataSet;
			LibraryAccessBase provider = context.LibraryAccess;
			lock (context.LockObject) {
				// Recreates the compound under the id kept from Do, so the stored properties,
				// which carry that id, still match it.
				provider.NewCompound(m_compoundId, -1);
				for (int i = 0; i < m_properties.Count; i++) {
					m_properties[i].Redo(provider);
				}

                provider.SetCompoundProperty(m_compoundId, dataSet.Compound.LastEditDateTimeColumn.ColumnName, DateTime.Now);

				context.OnCompoundCountChanged(EventArgs.Empty);
			}
			return null;
		}

		public override object[] GetParameters() {
			return new Object[]{new CompoundPropertyParameter(m_properties)};
		}
	}
}
