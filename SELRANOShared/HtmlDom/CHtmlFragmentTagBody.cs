/*
 * Parses the name=value attributes of a body tag into a map as soon as the tag is built. It can
 * drop the attributes listed in RemoveStationeryParameters and then rewrite the tag text from what
 * remains. GetParameterValue reads from the map, not from the current tag text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SELRANO.Shared.HtmlDom
{
	public class CHtmlFragmentTagBody : CHtmlFragmentTagEx
	{
		private static volatile Regex m_regex;
		private Dictionary<string, string> m_mapParameters = new Dictionary<string, string>();

		public CHtmlFragmentTagBody(string strTagName, string strValue, int iIndex, int iLength): base(strTagName, strValue, iIndex, iLength)
		{
			BuildParameterMap();
		}

		private void BuildParameterMap()
		{
			if(m_regex == null)
			{
				// A value must start with a word char or a quote and runs until whitespace or an
				// angle bracket, so bgcolor="a b" yields "a with its opening quote. Quotes are
				// kept in stored values.
				string sPattern = @"(?<paramName>[\w][^\s>/]*)\s*?=\s*?(?<paramValue>[\w\d'""][^\s<>]*)";
				m_regex = new Regex(sPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			}

			MatchCollection matches =  m_regex.Matches(Value); 
			if(matches == null || matches.Count <= 0)
				return;

			foreach(Match match in matches)
			{
				Group parameterName = match.Groups["paramName"];
				Group parameterValue = match.Groups["paramValue"];
				if(parameterName != null && parameterValue != null)
				{
					// Names are case-sensitive. A repeated name keeps its first value.
					m_mapParameters.TryAdd(parameterName.Value.Trim(), parameterValue.Value.Trim());
				}
			}
		}

		public void RemoveStationeryParameters()
		{
			string[] aStationeryParams = 
			{
				"bgcolor",
				"background",
				"link",
				"vlink",
			};

			foreach(string sParam in aStationeryParams)
			{
				// Keys are matched case-sensitively, so BGCOLOR=... survives this removal.
				m_mapParameters.Remove(sParam);
			}

			UpdateTagValue();
		}

		private void UpdateTagValue()
		{
			string sNewValue = "";
			foreach(KeyValuePair<string, string> item in m_mapParameters)
			{
				sNewValue += string.Format("{0}={1} ", item.Key, item.Value);
			}
			// The rebuilt text always starts with lowercase body and ends with a space before '>';
			// with nothing left it becomes "<body  >". Index and Length are not updated.
			Value = string.Format("<body {0} >", sNewValue.Trim());
		}

		public string GetParameterValue(string strParamName)
		{
			if(string.IsNullOrEmpty(strParamName))
				return "";
			string sRes = "";
			// For an unknown name TryGetValue sets sRes to null, so callers get null there but ""
			// for an empty name.
			m_mapParameters.TryGetValue(strParamName.Trim(), out sRes);
			return sRes;
		}
	}
}
