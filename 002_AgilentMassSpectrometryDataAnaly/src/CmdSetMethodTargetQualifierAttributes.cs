/*
 * Defines a reversible command that applies a set of column values to many target qualifiers at
 * once, building one CmdSetMethodTargetQualifierAttribute child for each pairing of qualifier and
 * attribute. The children are created in the constructor, run forward by Do and Redo, run backward
 * by Undo, and disposed together with the parent. GetParameters returns the original arrays so the
 * command can be replayed. GetActionString joins the children's non-empty descriptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetMethodTargetQualifierAttributes")]
    public sealed class CmdSetMethodTargetQualifierAttributes : AppCommandBase
    {
        private short[][] m_qualifierIds; // each - (compoundId/qualifierId) pair
        private NameValue[] m_attributes;
        /// <summary>
        /// Children are kept in creation order, and Undo relies on this order to reverse them.
        /// </summary>
        private List<CmdSetMethodTargetQualifierAttribute> m_cmds;

        [CommandEntry()]
        public CmdSetMethodTargetQualifierAttributes(AppCommandContext context, 
                            short[][] qualifierIds, NameValue[] attributes)
            : base(context)
        {
            m_qualifierIds = qualifierIds;
            m_attributes = attributes;
            
            m_cmds = new List<CmdSetMethodTargetQualifierAttribute>();

            // This builds a qualifier-major cross product: 2 qualifiers and 3 attributes make 6
            // children, with all three attributes of the first qualifier before any of the second.
            // Each inner array must hold at least two values, the compound id at index 0 and the
            // qualifier id at index 1.
            foreach (short[] id in qualifierIds)
            {
                foreach (NameValue nv in m_attributes)
                {
                    m_cmds.Add(new CmdSetMethodTargetQualifierAttribute(context, id[0], id[1], nv.Name, nv.Value));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_cmds != null)
                {
                    foreach (AppCommandBase cmd in m_cmds)
                    {
                        cmd.Dispose();
                    }
                    m_cmds.Clear();
                    m_cmds = null;
                }

                m_qualifierIds = null;
                m_attributes = null;
            }
            
            base.Dispose(disposing);
        }    

        public override bool Reversible
        {
            get { return true; }
        }

        public override CommandType Type
        {
            get { return CommandType.ReversibleDatasetChangeCommand; }
        }
        
        // Every command must implement this method
        public override object Do()
        {
            // Returns only the last child's result, or null when there are no children.
            object result = null;
            for (int i = 0; i < m_cmds.Count; i++)
            { 
                result = m_cmds[i].Do();
            }
            return result;
        }

        public override object Undo()
        {
            object result = null;
            // Reverse order matters when the same qualifier and column appear twice: the earlier
            // child saved the true original value, and undoing it last leaves that value in place.
            for (int i = m_cmds.Count - 1; 0 <= i; i--)
            {
                result = m_cmds[i].Undo();
            }
            return result;
        }

        public override object Redo()
        {
            object result = null;
            for (int i = 0; i < m_cmds.Count; i++)
            {
                result = m_cmds[i].Redo();
            }
            return result;
        }

        public override object[] GetParameters()
        {
            object[] parameters = { m_qualifierIds, new NameValuesParameter(m_attributes) };

            return parameters;
        }

        public override string GetActionString()
        {
            StringBuilder actionString = new StringBuilder(256);
            try
            {
                string actionString1;
                foreach (CmdSetMethodTargetQualifierAttribute command in m_cmds)
                {
                    actionString1 = command.GetActionString();
                    // Children whose value did not change return an empty string and are skipped,
                    // and a separator goes only between entries that are kept.
                    if (actionString1 != null && actionString1 != string.Empty)
                    {
                        if (actionString.Length > 0)
                        {
                            actionString.Append(ActionStrings.ValueListSeparator);
                        }
                        actionString.Append(actionString1);
                    }
                }
            }
            catch (Exception)
            {
                actionString.Append(ActionStrings.CmdSetMethodTargetQualifierAttributesUnknown);
            }

            return actionString.ToString();
        }
    }
}
