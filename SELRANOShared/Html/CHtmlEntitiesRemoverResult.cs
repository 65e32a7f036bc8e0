/*
 * Carries the output of CHtmlEntitiesRemover.Proceed along with its map from output positions to
 * shrunk entities and removed CRLF pairs. Callers use it to count how many input characters a
 * range of output stood for.
 */
using System;
using System.Collections.Generic;

namespace SELRANO.Shared.Html
{
	public class CHtmlEntitiesRemoverResult
	{
		public CHtmlEntitiesRemoverResult(string strPureTextValue, CHtmlEntitiesContainer mapReplacedEntities)
		{
			m_mapReplacedEntities = mapReplacedEntities;
			m_strPureText = strPureTextValue;
		}

		public string PureText
		{
			get
			{
				return m_strPureText;
			}
		}

		public int CompressedCharsInRange(int iIndexStart, int iLength)
		{
			Int32 iIndexEnd = iIndexStart + iLength;
			int iRes = 0;
			foreach(KeyValuePair<Int32, SEntityDesc> item in m_mapReplacedEntities)
			{
				// The range is half-open: start 1, length 2 sums keys 1 and 2 only.
				if(item.Key >= iIndexStart && item.Key < iIndexEnd)
				{
					iRes += item.Value.CharsCompressed;
				}
			}

			return iRes;
		}

		private string m_strPureText;
		protected CHtmlEntitiesContainer m_mapReplacedEntities = new CHtmlEntitiesContainer();
	}
}
