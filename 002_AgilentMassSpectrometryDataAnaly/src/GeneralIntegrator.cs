using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Compares and condenses the integration parameters of a compound or qualifier, stored as
	/// XML: the root element names the integrator (or carries it in an IntegratorType attribute),
	/// and each leaf element or attribute below it is one parameter.
	/// </summary>
	public partial class GeneralIntegrator
	{
		/// <summary>
		/// The parameters as "name=value; ..." text; null when the XML is empty or unreadable.
		/// </summary>
		public static string CondenseIntegratorParameterString(string parameterXml)
		{
			List<KeyValuePair<string, string>> parameters = ReadParameters(parameterXml);
			if (null == parameters)
			{
				return null;
			}
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, string> parameter in parameters)
			{
				if (0 < text.Length)
				{
					text.Append("; ");
				}
				text.Append(parameter.Key).Append('=').Append(parameter.Value);
			}
			return text.ToString();
		}

		/// <summary>
		/// True when both parameter sets are for the same integrator.
		/// </summary>
		public static bool AreParametersOfSameIntegratorType(string parameterXml1, string parameterXml2)
		{
			string type1 = ReadIntegratorType(parameterXml1);
			return null != type1 && type1 == ReadIntegratorType(parameterXml2);
		}

		/// <summary>
		/// True when both parameter sets hold the same integrator and values.
		/// </summary>
		public static bool AreParametersEqual(string parameterXml1, string parameterXml2)
		{
			string text1 = CondenseIntegratorParameterString(parameterXml1);
			return null != text1 && AreParametersOfSameIntegratorType(parameterXml1, parameterXml2)
				&& text1 == CondenseIntegratorParameterString(parameterXml2);
		}

		/// <summary>
		/// The parameters of the integrator whose values differ, as "name: old -> new".
		/// </summary>
		public static string[] GetParameterDiffs(string integrator, string oldParameterXml, string newParameterXml)
		{
			List<KeyValuePair<string, string>> oldParameters = ReadParameters(oldParameterXml) ?? new List<KeyValuePair<string, string>>();
			List<KeyValuePair<string, string>> newParameters = ReadParameters(newParameterXml) ?? new List<KeyValuePair<string, string>>();
			Dictionary<string, string> oldValues = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> parameter in oldParameters)
			{
				oldValues[parameter.Key] = parameter.Value;
			}
			List<string> diffs = new List<string>();
			foreach (KeyValuePair<string, string> parameter in newParameters)
			{
				string oldValue;
				if (!oldValues.TryGetValue(parameter.Key, out oldValue))
				{
					oldValue = String.Empty;
				}
				oldValues.Remove(parameter.Key);
				if (oldValue != parameter.Value)
				{
					diffs.Add(String.Format(CultureInfo.InvariantCulture, "{0}: {1} -> {2}", parameter.Key, oldValue, parameter.Value));
				}
			}
			foreach (KeyValuePair<string, string> parameter in oldParameters)
			{
				if (oldValues.ContainsKey(parameter.Key))
				{
					diffs.Add(String.Format(CultureInfo.InvariantCulture, "{0}: {1} -> {2}", parameter.Key, parameter.Value, String.Empty));
				}
			}
			return diffs.ToArray();
		}

		/// <summary>
		/// The differences as one line of the audit text.
		/// </summary>
		public static string GetDiffsActionString(string[] diffs)
		{
			return String.Join(ActionStrings.ValueListSeparator, diffs);
		}

		private static string ReadIntegratorType(string parameterXml)
		{
			XmlElement root = Load(parameterXml);
			if (null == root)
			{
				return null;
			}
			string type = root.GetAttribute("IntegratorType");
			return String.IsNullOrEmpty(type) ? root.Name : type;
		}

		internal static List<KeyValuePair<string, string>> ReadParameters(string parameterXml)
		{
			XmlElement root = Load(parameterXml);
			if (null == root)
			{
				return null;
			}
			List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
			AddParameters(root, String.Empty, parameters);
			return parameters;
		}

		private static void AddParameters(XmlElement element, string prefix, List<KeyValuePair<string, string>> parameters)
		{
			foreach (XmlAttribute attribute in element.Attributes)
			{
				if ("IntegratorType" != attribute.Name || 0 != prefix.Length)
				{
					parameters.Add(new KeyValuePair<string, string>(prefix + attribute.Name, attribute.Value));
				}
			}
			foreach (XmlNode child in element.ChildNodes)
			{
				XmlElement childElement = child as XmlElement;
				if (null == childElement)
				{
					continue;
				}
				if (childElement.HasAttributes || null != childElement.SelectSingleNode("*"))
				{
					AddParameters(childElement, prefix + childElement.Name + ".", parameters);
				}
				else
				{
					parameters.Add(new KeyValuePair<string, string>(prefix + childElement.Name, childElement.InnerText));
				}
			}
		}

		private static XmlElement Load(string parameterXml)
		{
			if (String.IsNullOrEmpty(parameterXml))
			{
				return null;
			}
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.LoadXml(parameterXml);
			}
			catch (XmlException)
			{
				return null;
			}
			return document.DocumentElement;
		}
	}

	/// <summary>
	/// The integrators new method compounds get.
	/// </summary>
	public static class Integrator
	{
		public static IntegratorType DefaultIntegratorType
		{
			get { return IntegratorType.Agile2; }
		}

		public static IntegratorType DefaultIntegratorTypeForGC
		{
			get { return IntegratorType.RTE; }
		}

		public static IntegratorType DefaultIntegratorTypeForLC
		{
			get { return IntegratorType.Agile2; }
		}
	}
}
