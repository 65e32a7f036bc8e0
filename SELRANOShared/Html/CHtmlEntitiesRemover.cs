using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SELRANO.Shared.Html
{
	/// <summary>
	/// Keys are positions in the converted string. Values describe what stood there in the input
	/// and how many chars it lost.
	/// </summary>
	public class CHtmlEntitiesContainer : Dictionary<int, SEntityDesc>
	{

	}

	/// <summary>
	/// Remove all nonprintable characters from Xhtml.
	/// </summary>
	public class CHtmlEntitiesRemover
	{
		private static object m_syncRoot = new Object();
		private static volatile CHtmlEntitiesRemover m_instance;

		/// <summary>
		/// One optional '#' after the '&amp;' lets numeric forms such as "&amp;#34;" match too.
		/// Only the CRLF pair is matched; a lone LF or CR stays.
		/// </summary>
		protected Regex  m_regex = new Regex(@"(?<entity>&#?\w+;)|(?<newline>\r\n)", RegexOptions.IgnoreCase);
		protected CHtmlEntitiesContainer m_mapReplacedEntities;
		protected Int32 m_iCompressedChars;

		// proceed' interface
		public CHtmlEntitiesRemoverResult Proceed(string strHtml)
		{
			// The replacement state lives in instance fields and is reset on each call. The lock
			// on the shared static object keeps concurrent calls from mixing that state.
			lock(m_syncRoot)
			{
				m_mapReplacedEntities = null;
				m_iCompressedChars = 0;					
				if(string.IsNullOrEmpty(strHtml))
					return null;
			
				// replace entities
				string strResult = m_regex.Replace(strHtml, new MatchEvaluator(MatchEvaluator));
				// Null when nothing was replaced, not a result with an empty map.
				if(m_mapReplacedEntities == null)
					return null;
				return new CHtmlEntitiesRemoverResult(strResult, m_mapReplacedEntities);
			}
		}

		private string MatchEvaluator(Match match)
		{
			try
			{
				if(!match.Success)
				{
					return match.Value;
				}
				

				Group entity = match.Groups["entity"];
				Group newline = match.Groups["newline"];

				// process &nbsp; 
				if(entity != null && entity.Success)
				{
					// If EntityToString throws, the catch below returns the match unchanged and
					// nothing is recorded.
					string entityValue = match.Value;
					
					// calculate replacement
					string strReplacement = CHtmlEntitiesConverter.Instance.EntityToString(entityValue);	
					if(m_mapReplacedEntities == null)
						m_mapReplacedEntities = new CHtmlEntitiesContainer();
					SEntityDesc sEntityDesc;
					sEntityDesc.Value = entityValue;
					// The entity shrinks to a single char, so it loses its length minus one: 4 for
					// "&amp;".
					sEntityDesc.CharsCompressed = entityValue.Length - 1;
					// The key is the position in the output. For "a&amp;b&lt;c", "&amp;" at 1 gets
					// key 1 and the count becomes 4. "&lt;" at 7 gets key 3, which is where '<'
					// sits in "a&b<c".
					AddReplacedEntity(match.Index - m_iCompressedChars, sEntityDesc);
					m_iCompressedChars += sEntityDesc.CharsCompressed;
					return strReplacement;
				}
                               
				// process regular '\r\n' entry; this should be threated as entity for calculation purposes
				if(newline != null && newline.Success)
				{
					if(m_mapReplacedEntities == null)
						m_mapReplacedEntities = new CHtmlEntitiesContainer();
					string sEntityValue = match.Value;
					SEntityDesc sEntityDesc;
					sEntityDesc.Value = sEntityValue;
					// The CRLF is removed entirely, so both of its chars count as lost.
					sEntityDesc.CharsCompressed = sEntityValue.Length;
					AddReplacedEntity(match.Index - m_iCompressedChars, sEntityDesc);
					m_iCompressedChars += sEntityDesc.CharsCompressed;
					return "";
				}
			}
			catch(System.Exception )
			{

			}

			return match.Value;
		}
	
		// A CRLF removed right before another CRLF or an entity leaves both at one output
		// position, so they share its entry: their input text is joined and their losses summed.
		private void AddReplacedEntity(int iKey, SEntityDesc sEntityDesc)
		{
			SEntityDesc sEntityDescPrev;
			if(m_mapReplacedEntities.TryGetValue(iKey, out sEntityDescPrev))
			{
				sEntityDesc.Value = sEntityDescPrev.Value + sEntityDesc.Value;
				sEntityDesc.CharsCompressed += sEntityDescPrev.CharsCompressed;
			}
			m_mapReplacedEntities[iKey] = sEntityDesc;
		}
	
		public static CHtmlEntitiesRemover Instance
		{
			get
			{
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new CHtmlEntitiesRemover();
					}
				}

				return m_instance;
			}
		}
	}
}
