/*
 * NameValue is a serializable pair of a name and a value that cannot be changed after
 * construction. NameValuesParameter collects these pairs in order. Through
 * ICodeDomParameter.GetExpression it turns them into a CodeDOM expression that builds a NameValue
 * array with one constructor call per pair.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using System.CodeDom;

    [Serializable]
    public struct NameValue
    {
        string m_name;
        object m_value;
        public NameValue(string name, object value)
        {
            m_name = name;
            m_value = value;
        }
        public NameValue(NameValue nv)
        {
            m_name = nv.m_name;
            m_value = nv.m_value;
        }
        public string Name { get { return m_name; } }
        public object Value { get { return m_value; } }
    }

    internal class NameValuesParameter : ICodeDomParameter
    {
        List<NameValue> attributes;
        internal NameValuesParameter()
        {
            attributes = new List<NameValue>();
        }
        internal NameValuesParameter(IEnumerable<NameValue> nvs)
        {
            // Each pair is copied into a new list, so later Add calls never change the caller's
            // sequence.
            attributes = new List<NameValue>();
            foreach (var nv in nvs)
                attributes.Add(new NameValue(nv.Name, nv.Value));
        }
        internal void Add(string name, object value)
        {
            attributes.Add(new NameValue(name, value));
        }

        /// <summary>
        /// For the pairs ("a", 1) and ("b", 2), the result is the same as writing new NameValue[] {
        /// new NameValue("a", 1), new NameValue("b", 2) }; with no pairs it is an empty array.
        /// </summary>
        CodeExpression ICodeDomParameter.GetExpression()
        {
            List<CodeExpression> param = new List<CodeExpression>();
            List<CodeExpression> obj;
            CodeObjectCreateExpression o;
            foreach (var me in attributes)
            {
                // A new argument list is made for each pair so the constructor arguments of one
                // pair never carry over into the next.
                obj = new List<CodeExpression>();
                obj.Add(new CodePrimitiveExpression(me.Name));
                obj.Add(new CodePrimitiveExpression(me.Value));
                o = new CodeObjectCreateExpression(typeof(NameValue), obj.ToArray());
                param.Add(o);
            }
            return new CodeArrayCreateExpression(typeof(NameValue), param.ToArray());
        }
    }
}
