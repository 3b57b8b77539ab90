/*
 * Defines a reversible command that sets one named batch-level setting on the method data set's
 * BatchAttributes from a string value. Do first reads the current extended property of the same
 * name as the old value. It then converts the string to the setting's type with a switch on the
 * name: invariant-culture doubles, booleans, an enum parse, or a plain string. Any conversion or
 * assignment error is rethrown as an ApplicationCommandException that names the setting and value,
 * and the batch is marked dirty whether or not the change succeeded. GetActionString reports the
 * name, the new value and the old value captured by Do.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System.Globalization;
using System.Data;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetBatchExtendedProperty")]
    public sealed class CmdSetBatchExtendedProperty : AppCommandBase
    {
        /// <summary>
        /// These fields keep the constructor arguments for GetParameters and the action string;
        /// oldValue is filled only by Do.
        /// </summary>
        private short batchId;
        private string name;
        private string value;
        private string oldValue;

        [CommandEntry()]
        public CmdSetBatchExtendedProperty(AppCommandContext context, short batchId, string name, string value)
            : base(context)
        {
            this.batchId = batchId;
            this.name = name;
            this.value = value;
        }

        // Every command must implement this method
        public override object Do()
        {
            try
            {
                MethodDataSet dataSet = this.Context.MethodDataSet;
                BatchAttributes attributes = dataSet.BatchAttributes;
                // The old value comes from the data set's extended properties, not from
                // BatchAttributes, and is empty when no property of that name exists.
                oldValue = (dataSet.ExtendedProperties.ContainsKey(name) ? dataSet.ExtendedProperties[name].ToString() : string.Empty);
                switch (name)
                {
                    case "ReferenceWindow":
                        // Parsed with the invariant culture, so "0.5" means one half whatever the
                        // user's UI culture is.
                        attributes.ReferenceWindow = Double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "NonReferenceWindow":
                        attributes.NonReferenceWindow = Double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "CorrelationWindow":
                        attributes.CorrelationWindow = Double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "ReferenceWindowPercentOrMinutes":
                        attributes.ReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(value);
                        break;
                    case "NonReferenceWindowPercentOrMinutes":
                        attributes.NonReferenceWindowPercentOrMinutes = Enums.ParseRTRecognitionWindowUnits(value);
                        break;
                    case "ApplyMultiplierISTD":
                        // Boolean.Parse accepts only "True" or "False" in any letter case, with
                        // optional surrounding white space; anything else throws and goes to the
                        // catch below.
                        attributes.ApplyMultiplierISTD = Boolean.Parse(value);
                        break;
                    case "ApplyMultiplierSurrogate":
                        attributes.ApplyMultiplierSurrogate = Boolean.Parse(value);
                        break;
                    case "ApplyMultiplierTarget":
                        attributes.ApplyMultiplierTarget = Boolean.Parse(value);
                        break;
                    case "IgnorePeaksNotFound":
                        attributes.IgnorePeaksNotFound = Boolean.Parse(value);
                        break;
                    case "RelativeISTD":
                        attributes.RelativeISTD = Boolean.Parse(value);
                        break;
                    case "LibraryPathFileName":
                        attributes.LibraryPathFileName = value;
                        break;
                    case "CCMaximumElapsedTimeInHours":
                        attributes.CCMaximumElapsedTimeInHours = double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "BracketingType":
                        // Enum.Parse here is case-sensitive and also accepts a numeric string.
                        attributes.BracketingType = (BracketingType)System.Enum.Parse(typeof(BracketingType), value);
                        break;
                    case "StandardAddition":
                        attributes.StandardAddition = bool.Parse(value);
                        break;
                    case "DynamicBackgroundSubtraction":
                        attributes.DynamicBackgroundSubtraction = bool.Parse(value);
                        break;
                    case "BatchName" :
                        attributes.BatchName = value;
                        break;
                    // Names not listed leave the attributes unchanged without raising an error,
                    // yet the finally block still marks the batch dirty.
                    default :
                        break;
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception so the cause reaches the
                // caller.
                string msg = String.Format(CultureInfo.CurrentUICulture, ExceptionMessages.FailedToSetBatchAttribute, name, value.ToString(), e.Message);
                throw new ApplicationCommandException(msg, e);
            }
            finally
            {
                // Runs on success and on failure alike; the dirty flag is set through a
                // SampleRowId made of this command's batch id and a sample id of -1.
                SampleRowId rowId = new SampleRowId(batchId, -1);
                Context.MethodDataSet.SetDirty(rowId, true);
            }

            return null;
        }

        public override CommandType Type
        {
            get { return CommandType.ReversibleDatasetChangeCommand; }
        }

        public override object[] GetParameters()
        {
            object[] parameters = { batchId, name, value };
            return parameters;
        }

        public override string GetActionString()
        {
            // Before Do runs, oldValue is null, and String.Format fills that slot of the message
            // with an empty string.
            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetBatchAttribute, name, value, oldValue);
        }

     } // class CmdSetBatchExtendedProperty
  }
