/*
 * A tag fragment that takes the value after the first class= in its text when it is constructed.
 */
using System;
using System.Text.RegularExpressions;

namespace SELRANO.Shared.HtmlDom
{
	public class CHtmlFragmentTagDiv : CHtmlFragmentTagEx
	{
		private String m_strClassName = "";
	
		private static volatile Regex m_regex;

		public CHtmlFragmentTagDiv(string strTagName, string strValue, int iIndex, int iLength): base(strTagName, strValue, iIndex, iLength)
		{
			if(m_regex == null)
			{
				// The capture may hold quotes and spaces, so class="a b" gives "a b" with both
				// quotes. It stops at any other char such as '>' or '-', and no space is allowed
				// before '='.
				string sPattern = @"class=(?<className>[\d\w \""]+)";
				m_regex = new Regex(sPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			}

			Match match =  m_regex.Match(strValue); 
			if(match != null && match.Success)
			{
				Group classname = match.Groups["className"];
				if(classname != null)
				{
					m_strClassName = classname.Value;
				}
			}
		}

		public string ClassName
		{
			get
			{
				return m_strClassName;
			}
		}
	}
}
