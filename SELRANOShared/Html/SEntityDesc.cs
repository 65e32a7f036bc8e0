namespace SELRANO.Shared.Html
{
	/// <summary>
	/// Describes HTML entity
	/// </summary>
	public struct SEntityDesc
	{
		/// <summary>
		/// Entity Value after expanding
		/// </summary>
		public string Value;
		/// <summary>
		/// Number of positions by which the current position in the parent text fragment changes
		/// </summary>
		public int CharsCompressed;
	}
}
