using System;
using System.Collections.Generic;
using SELRANO.Shared.Html;


namespace SELRANO.Shared.HtmlDom
{
	/// <summary>
	/// Parses the given HTML text
	/// </summary>
	public class CHtmlDocument : CTextFragmentsList
	{
		public CHtmlDocument()
		{
		}

		/// <summary>
		/// Loads the given HTML text
		/// </summary>
		/// <param name="strHtml">the HTML text</param>
		public virtual void Load(string strHtml)
		{
			// Clear first so loading again replaces the earlier content instead of appending to
			// it.
			Clear();

			CHtmlStripper stripper = new CHtmlStripper();
			stripper.Proceed(strHtml);
			List<IPositionedTextFragment> arrFragments = stripper.Result;
			CHtmlTagStacksContainer tagsStacks = new CHtmlTagStacksContainer();

			foreach(IPositionedTextFragment frag in arrFragments)
			{
				if(frag is CHtmlFragmentText)			// regular text
					Add(frag);
				else if(frag is CHtmlFragmentTag)		// process tags
				{
					CHtmlFragmentTag tag = (CHtmlFragmentTag)frag;			// parsed tag from text 
					CHtmlFragmentTagEx tagex = null;						// will create a corresponding descendant of CHtmlFragmentTagEx
					// Only body, img, span and div get richer objects and take part in open/close
					// matching; every other tag is added as parsed.
					switch(tag.TagName.Trim().ToLower())
					{
						case "body":
							tagex = new CHtmlFragmentTagBody(tag.TagName, tag.Value, tag.Index, tag.Length);
							break;
						case "img":
							tagex = new CHtmlFragmentTagImg(tag.TagName, tag.Value, tag.Index, tag.Length);
							break;
						case "span":
							tagex = new CHtmlFragmentTagEx(tag.TagName, tag.Value, tag.Index, tag.Length);
							break;
						case "div":
							tagex = new CHtmlFragmentTagDiv(tag.TagName, tag.Value, tag.Index, tag.Length);
							break;
						default:
							Add(tag);
							break;
					}

					if(tagex!=null)
					{
						switch(tagex.TagType)
						{
							case EnumTagType.tagOpening:
								tagsStacks.Push(tagex);
								break;
							case EnumTagType.tagClosing:
							{
								// Pop is given the closing tag so it can find an opening tag to
								// match; with no match it returns null and the closing tag is
								// still added, unlinked.
								CHtmlFragmentTagEx tagOpening = tagsStacks.Pop(tagex);		// find the opening tag for this closing tag
								if(tagOpening != null)
									tagOpening.ClosingPeerTag = tagex;
								break;
							}
							// Self-closing tags have no peer, so they are only added.
							case EnumTagType.tagSelfClosing:
								break;
						}
						// Added after stack handling, so the output order follows the source
						// order.
						Add(tagex);
					}
				}
			}
		}
	}
}
