using System;
using System.Data;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Reads element values of acquisition files (worklists, sequence tables) into batch rows.
	/// </summary>
	public static class XmlUtil
	{
		/// <summary>
		/// The text of the child element; null when the element is empty, or missing and not
		/// required. A required element that is missing throws XmlException.
		/// </summary>
		public static string GetElementText(XmlNode parentNode, string elementName, bool required)
		{
			XmlNode node = parentNode.SelectSingleNode(elementName);
			if (null == node)
			{
				if (required)
				{
					throw new XmlException("Element " + elementName + " not found under " + parentNode.Name + ".");
				}
				return null;
			}
			string text = node.InnerText;
			return String.IsNullOrEmpty(text) ? null : text;
		}

		/// <summary>
		/// Sets the column of the row from the text of the child element (invariant culture);
		/// an empty, missing or unreadable value sets DBNull.
		/// </summary>
		public static void ElementToColumn(DataRow row, DataColumn column, XmlNode parentNode, string elementName)
		{
			string text = GetElementText(parentNode, elementName, false);
			object value = DBNull.Value;
			if (null != text)
			{
				try
				{
					value = Convert.ChangeType(text.Trim(), column.DataType, CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
				}
				catch (InvalidCastException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			row[column] = value;
		}
	}
}
