/*
 * Tag kinds used by CHtmlDocument.Load: openings are pushed, closings are matched and linked to
 * their opening, and self-closing tags are not stacked.
 */
using SELRANO.Shared.Html;


namespace SELRANO.Shared.HtmlDom
{
	public enum EnumTagType
	{
		tagOpening,
		tagClosing,
		tagSelfClosing
	};
}
