/*
 * Adds Index and Length to ITextFragment; CHtmlDocument.Load copies both into the tag objects it
 * builds.
 */
using System;


namespace SELRANO.Shared.Html
{
	public interface IPositionedTextFragment : ITextFragment
	{
		int Index { get;}
		int Length { get;}
	}
}
