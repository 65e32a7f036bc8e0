using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SELRANO.Shared.Html
{
	/// <summary>
	/// Splits markup into alternating text and tag fragments, in source order, each with its index
	/// and length in the input.
	/// </summary>
	public class CHtmlStripper
	{
		private static volatile Regex m_regex;

		/// <summary>
		/// A handler that returns false stops Proceed. The fragment is already in Result by then.
		/// With several handlers, only the last one's return value counts.
		/// </summary>
		public event C2Common.Function<IPositionedTextFragment, bool> OnTextFragmentExtracted;

		public CHtmlStripper()
		{
		}

		public List<IPositionedTextFragment> Result
		{
			get
			{
				return m_result;
			}
		}

		/// <summary>
		/// Result is cleared on every call. Null or empty input leaves it empty.
		/// </summary>
		public void Proceed(string strHtml)
		{
			// clear old value
			m_result.Clear();
			// avoid exceptions
			if(string.IsNullOrEmpty(strHtml))
			{
				return;
			}
			// build regular expression
			if(m_regex == null)
			{
				// A tag name must start with a letter. Quoted attribute values may contain '>', so
				// <a title="x>y"> is one tag.
				string sPattern = @"</?(?<TagName>[A-Za-z][^\s>/]*)(?:[^>""']|""[^""]*""|'[^']*')*>";
				m_regex = new Regex(sPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			}
			// search for tags
			try
			{
				// Any exception ends parsing without being reported. Result keeps the fragments
				// added up to that point.
				Match prevMatch = null;
				bool bAnyMatchesFound = false;
				for(Match curMatch = m_regex.Match(strHtml); curMatch.Success; curMatch = curMatch.NextMatch())
				{
					bAnyMatchesFound = true;
					// extract all Text fragments
					if(prevMatch == null && curMatch.Index > 0)
					{
						// this is first found tag; add all to the start to result as Text fragment
						string sFirstTextFragment = strHtml.Substring(0, curMatch.Index);	
						CHtmlFragmentText fragmentFirstText = new CHtmlFragmentText(sFirstTextFragment, 0, sFirstTextFragment.Length);
						if(!AddTextFragmentToResult(fragmentFirstText))
							return;
					}
					else if(prevMatch != null && curMatch.Index > 0)
					{
						// this is not first found tag; add new Text fragment between previous tag and current tag
						int nStartIndex = prevMatch.Index + prevMatch.Length;
						// Every tag after the first gets a text fragment before it. For adjacent
						// tags that fragment is empty, with length 0.
						int nLength = curMatch.Index - nStartIndex;
						string sTextFragment = strHtml.Substring(nStartIndex, nLength);
						CHtmlFragmentText fragmentText = new CHtmlFragmentText(sTextFragment, nStartIndex, nLength);
						if(!AddTextFragmentToResult(fragmentText))
							return;					
					}
					// add current tag
					Group gTagName = curMatch.Groups["TagName"];
					// Stays empty when the TagName group did not capture.
					string sTagName = "";
					if(gTagName != null)
					{
						sTagName = gTagName.Value;
					}
					CHtmlFragmentTag tag = 
						new CHtmlFragmentTag(sTagName, curMatch.Value, curMatch.Index, curMatch.Length);
					if(!AddTextFragmentToResult(tag))
						return;
					// save previous match
					prevMatch = curMatch;
				}
				// extract all rest Text fragments
				if(prevMatch != null && prevMatch.Index+prevMatch.Length < strHtml.Length)
				{
					string sLastTextFragment = strHtml.Substring(prevMatch.Index+prevMatch.Length);	
					CHtmlFragmentText fragmentLastText = new CHtmlFragmentText(sLastTextFragment, prevMatch.Index+prevMatch.Length, sLastTextFragment.Length);
					if(!AddTextFragmentToResult(fragmentLastText))
						return;
				}
				// if no tags found, the whole string is a text
				if(!bAnyMatchesFound)
				{
					if(!AddTextFragmentToResult(new CHtmlFragmentText(strHtml, 0, strHtml.Length)))
						return;
				}
			}
			catch (Exception )
			{
			}
		}

		private bool AddTextFragmentToResult(IPositionedTextFragment fragment)
		{
			m_result.Add(fragment);
			// The fragment is added first, so the handler already sees it in Result.
			return  OnTextFragmentExtracted == null || OnTextFragmentExtracted(fragment);
		}

		private List<IPositionedTextFragment> m_result = new List<IPositionedTextFragment>();
	}
}
