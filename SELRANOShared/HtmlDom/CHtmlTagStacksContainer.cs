/*
 * Keeps one stack of tags per tag name, compared without regard to case, so an opening tag pushed
 * under one casing can be popped by a closing tag in any casing. Pop returns the most recent tag
 * with that name, or null when none is waiting.
 */
using System;
using System.Collections.Generic;


namespace SELRANO.Shared.HtmlDom
{
	class CHtmlTagStacksContainer
	{		
		public CHtmlTagStacksContainer()
		{
		}

		class CStringComparator : IEqualityComparer<String>
		{
			#region IEqualityComparer<String> Members

			public bool Equals(String x, String y)
			{
				return 0 == string.Compare(x, y, true);
			}

			public int GetHashCode(String obj)
			{
				// Lowercasing before hashing puts names that differ only in case into one bucket,
				// in line with the case-insensitive Equals.
				return obj.ToLowerInvariant().GetHashCode();
			}

			#endregion
		}

		Dictionary<string, Stack<CHtmlFragmentTagEx>> m_data = new Dictionary<string, Stack<CHtmlFragmentTagEx>>(new CStringComparator());


		public void Push(CHtmlFragmentTagEx tag)
		{
			Stack<CHtmlFragmentTagEx> stack = GetStack(tag);
			stack.Push(tag);
		}

		public CHtmlFragmentTagEx Pop(CHtmlFragmentTagEx tagClosing)
		{
			Stack<CHtmlFragmentTagEx> stack = GetStack(tagClosing);
			if(stack.Count < 1)
				return null;
			return stack.Pop();
		}


		private Stack<CHtmlFragmentTagEx> GetStack(CHtmlFragmentTagEx tag)
		{
			Stack<CHtmlFragmentTagEx> stack = null;
			if(m_data.TryGetValue(tag.TagName, out stack) && stack != null)
			{
				return stack;
			}

			// A lookup creates the stack for a new name, so even a Pop with no earlier Push leaves
			// an empty stack behind.
			stack = new Stack<CHtmlFragmentTagEx>();
			m_data.Add(tag.TagName, stack);
			return stack;
		}
	}
}
