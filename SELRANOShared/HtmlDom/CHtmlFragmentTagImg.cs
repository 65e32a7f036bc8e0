/*
 * A tag fragment that captures the text after the first src= when it is constructed; SourceImage
 * stays null if there is none.
 */
using System.Text.RegularExpressions;

namespace SELRANO.Shared.HtmlDom
{
	public class CHtmlFragmentTagImg : CHtmlFragmentTagEx
	{
		private static volatile Regex m_regex;

		public CHtmlFragmentTagImg(string strTagName, string strValue, int iIndex, int iLength): base(strTagName, strValue, iIndex, iLength)
		{
			if(m_regex == null)
			{
				string sPattern = @"(src=(?<source>[\d\w""\:\.@]+))";
				m_regex = new Regex(sPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			}

			Match match =  m_regex.Match(strValue); 
			if(match != null && match.Success)
			{
				Group source = match.Groups["source"];
				if(source != null)
				{
					m_strSourceImage = source.Value;
				}
			}
		}

		public string SourceImage
		{
			get
			{
				return m_strSourceImage;
			}
		}

		string m_strSourceImage;
	}
}
