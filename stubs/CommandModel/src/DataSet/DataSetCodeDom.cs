// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel.DataSet):
// data set values (DBNull) of commands that change data set columns, written as code.
using System;
using System.CodeDom;

namespace Agilent.MassSpectrometry.CommandModel.DataSet
{
    public static class DataSetCodeDom
    {
        /// <summary>
        /// The code of a data set value, or null when the value is not one.
        /// </summary>
        public static CodeExpression GetExpression(object value)
        {
            if (value is DBNull)
                return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(new CodeTypeReference(typeof(DBNull), CodeTypeReferenceOptions.GlobalReference)), "Value");
            return null;
        }
    }
}
