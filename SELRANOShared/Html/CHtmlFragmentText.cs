/*
 * Holds a run of text found between tags and, on demand, its entity-decoded form with position
 * data from CHtmlEntitiesRemover.
 */
using System;
using System.Diagnostics;

namespace SELRANO.Shared.Html
{
	[DebuggerDisplay("Text={Value}")]
	public class CHtmlFragmentText : IPositionedTextFragment
	{

		public CHtmlFragmentText(string strValue, int iIndex, int iLength)
		{
			m_strValue = strValue;
			m_iIndex = iIndex;
			m_iLength = iLength;
		}

		public void GeneratePureTextRepresentation()
		{
			// Only CR, LF and spaces are trimmed, so a fragment of tabs still goes on to Proceed.
			string sTrimmedValue = m_strValue.Trim(new char[]{'\r', '\n', ' ', });
			if(string.IsNullOrEmpty(sTrimmedValue))
				return;
			// The untrimmed text is passed so positions match the fragment. PureText stays null
			// for blank fragments, and Proceed also gives null when it found no entity or CRLF
			// pair.
			m_pureText = CHtmlEntitiesRemover.Instance.Proceed(m_strValue);
		}

		public CHtmlEntitiesRemoverResult PureText
		{
			get
			{
				return m_pureText;
			}
		}

		// ITextFragment members
		public string Value 
		{
			get
			{
				return m_strValue;
			}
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
		private string m_strValue;
		private int m_iIndex;
		private int m_iLength;
		private CHtmlEntitiesRemoverResult m_pureText;
		
	}
}
