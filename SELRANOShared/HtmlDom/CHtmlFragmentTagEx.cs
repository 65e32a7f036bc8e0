/*
 * A tag fragment that classifies itself as closing or self-closing from its text. It can also hold
 * a link to a matching closing tag that other code sets.
 */
using System;
using SELRANO.Shared.Html;

namespace SELRANO.Shared.HtmlDom
{
	public class CHtmlFragmentTagEx : CHtmlFragmentTag
	{
		public CHtmlFragmentTagEx(string strTagName, string strValue, int iIndex, int iLength) : base(strTagName, strValue, iIndex, iLength)
		{
			string sTrimmedValue = strValue.Trim();
			// Text this short keeps the enum's default value, as does any tag that neither starts
			// with "</" nor has '/' just before its last char.
			if(sTrimmedValue.Length < 2)
				return;
			if(sTrimmedValue[1] == '/')
			{
				m_type = EnumTagType.tagClosing;
			}
			else if(sTrimmedValue[sTrimmedValue.Length-2] == '/')
			{
				m_type = EnumTagType.tagSelfClosing;
			}
		}

		public EnumTagType TagType
		{
			get
			{
				return m_type;
			}
		}

		public CHtmlFragmentTagEx ClosingPeerTag
		{
			get
			{
				return m_tagClosingPeer;
			}
			set
			{
				m_tagClosingPeer = value;
			}
		}

		EnumTagType m_type;
		CHtmlFragmentTagEx m_tagClosingPeer;
	}
}
