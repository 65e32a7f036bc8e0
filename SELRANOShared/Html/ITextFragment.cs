/*
 * The base fragment contract: only a string Value, which IPositionedTextFragment extends.
 */
namespace SELRANO.Shared.Html
{
	public interface ITextFragment
	{
		string Value { get;}
	}
}
