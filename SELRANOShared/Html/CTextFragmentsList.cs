/*
 * An ordered list of text fragments that can be edited around an existing fragment and joined back
 * into one string. Fragments are located with IndexOf, so the first entry equal to the given one
 * by default equality is the one used.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SELRANO.Shared.Html
{
	public class CTextFragmentsList : List<ITextFragment>
	{
		public ITextFragment InsertBefore(ITextFragment fragmentRelative, ITextFragment fragmentToInsert)
		{
			int iIndex = IndexOf(fragmentRelative);
			if(iIndex < 0)
			{
				throw new System.Exception(string.Format("Failed to find html text fragment on the list to insert before. Fragment: '{0}'", fragmentRelative.Value));
			}
			Insert(iIndex, fragmentToInsert);
			return fragmentToInsert;
		}

		public ITextFragment InsertAfter(ITextFragment fragmentRelative, ITextFragment fragmentToInsert)
		{
			int iIndex = IndexOf(fragmentRelative);
			if(iIndex < 0 || iIndex >= Count)
			{
				throw new System.Exception(string.Format("Failed to find html text fragment on the list to insert after. Fragment: '{0}'", fragmentRelative.Value));
			}
			// For the last entry, Add and Insert at Count give the same place; either way the new
			// fragment lands right after the relative one.
			if(iIndex >= Count-1)
				Add(fragmentToInsert);
			else
				Insert(iIndex+1, fragmentToInsert);
			return fragmentToInsert;
		}

		public void RemoveFragment(ITextFragment fragment)
		{
			// A fragment not in the list is ignored here, while the two insert methods throw for
			// it.
			int iIndex = IndexOf(fragment);
			if(iIndex < 0 || iIndex >= Count)
			{
				return;
			}
			RemoveAt(iIndex);
		}

		public List<ITextFragment> Subfragments(int iStartIndex, int iEndIndex)
		{
			List<ITextFragment> res = new List<ITextFragment>();
			// Both bounds are inclusive, so 1 and 3 return three fragments. Reversed or
			// out-of-range bounds give an empty list, not an exception.
			if(iStartIndex < 0 || iEndIndex < iStartIndex || iEndIndex >= Count)
			{
				return res;
			}
			for(int i=iStartIndex; i<=iEndIndex; ++i)
				res.Add(this[i]);
			
			return res;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Joins each fragment's current Value, so edits made through the Value setters show up
			// here.
			foreach(ITextFragment fragment in this)
				sb.Append(fragment.Value);

			return sb.ToString();
		}
	}
}
