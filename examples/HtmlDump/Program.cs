/*
 * Reads the HTML file named by the single argument into a CHtmlDocument and walks its fragments in
 * order, printing each one's type, source index, length and text. Extra detail lines depend on the
 * fragment's runtime type. Body opening tags are edited in place before the document is printed
 * again, so the rebuilt markup at the end shows those edits.
 */
using System;
using System.IO;
using SELRANO.Shared.Html;
using SELRANO.Shared.HtmlDom;

namespace SELRANO.Shared.Examples
{
	/// <summary>
	/// Loads an HTML file into a CHtmlDocument, prints each fragment, then the rebuilt markup.
	/// </summary>
	class CProgram
	{
		static int Main(string[] args)
		{
			// Exits with code 1 unless exactly one argument is given.
			if(args.Length != 1)
			{
				Console.Error.WriteLine("usage: HtmlDump <file.html>");
				return 1;
			}
			CHtmlDocument doc = new CHtmlDocument();
			doc.Load(File.ReadAllText(args[0]));
			foreach(IPositionedTextFragment fragment in doc)
			{
				Console.WriteLine("{0} index={1} length={2}: {3}", fragment.GetType().Name, fragment.Index, fragment.Length, fragment.Value);
				// Each cast below is tested on its own rather than as an else-if chain, so a
				// fragment matching several of these types prints several detail lines.
				CHtmlFragmentTagEx tag = fragment as CHtmlFragmentTagEx;
				if(tag != null)
					Console.WriteLine("\t{0}, closing peer: {1}", tag.TagType, tag.ClosingPeerTag != null ? tag.ClosingPeerTag.Value : "none");
				CHtmlFragmentTagBody body = fragment as CHtmlFragmentTagBody;
				if(body != null && body.TagType == EnumTagType.tagOpening)
				{
					Console.WriteLine("\tbgcolor: {0}", body.GetParameterValue("bgcolor"));
					// This changes the fragment inside the document, so the rebuilt markup printed
					// after the loop also lacks these parameters.
					body.RemoveStationeryParameters();
					Console.WriteLine("\twithout stationery: {0}", body.Value);
				}
				CHtmlFragmentTagImg img = fragment as CHtmlFragmentTagImg;
				if(img != null)
					Console.WriteLine("\tsource image: {0}", img.SourceImage);
				CHtmlFragmentTagDiv div = fragment as CHtmlFragmentTagDiv;
				if(div != null)
					Console.WriteLine("\tclass name: {0}", div.ClassName);
				CHtmlFragmentText text = fragment as CHtmlFragmentText;
				if(text != null)
				{
					// PureText can stay null after generation, as it does for whitespace-only text
					// in the tests, hence the null check.
					text.GeneratePureTextRepresentation();
					Console.WriteLine("\tpure text: {0}", text.PureText != null ? text.PureText.PureText : "(nothing replaced)");
				}
			}
			Console.WriteLine("Rebuilt markup:");
			Console.WriteLine(doc.ToString());
			return 0;
		}
	}
}
