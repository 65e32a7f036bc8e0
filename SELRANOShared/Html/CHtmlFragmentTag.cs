/*
 * Records one tag matched in the HTML: its name, its full text, and the start and length of that
 * text in the input string.
 */
using System;
using System.Diagnostics;

namespace SELRANO.Shared.Html
{
	[DebuggerDisplay("Tag={TagName}, Text={Value}")]
	public class CHtmlFragmentTag : IPositionedTextFragment
	{
		public CHtmlFragmentTag(string strTagName, string strValue, int iIndex, int iLength)
		{
			m_strTagName = strTagName;
			m_strValue = strValue;
			m_iIndex = iIndex;
			m_iLength = iLength;
		}

		public string TagName
		{
			get
			{
				return m_strTagName;
			}
		}

		// ITextFragment members
		public string Value 
		{
			get
			{
				return m_strValue;
			}
			// Value can be rewritten, but Index and Length keep the original input span, so after
			// a change they no longer describe Value.
			set
			{
				m_strValue = value;
			}
		}

		public int Index
		{
			get
			{
				return m_iIndex;
			}
		}

		public int Length
		{
			get
			{
				return m_iLength;
			}
		}

		// Fields
		private string m_strTagName;
		private string m_strValue;
		private int m_iIndex;
		private int m_iLength;
	}
}
