/*
 * xUnit tests pin the behaviour of the HTML helpers: entity conversion, the entity remover and its
 * position map, the stripper's split into tag and text fragments, fragment list editing, and the
 * document's typed tags with closing-peer pairing. Each test builds fresh input and asserts exact
 * strings, indexes and counts, so the expected values double as worked examples.
 */
using System;
using System.Collections.Generic;
using SELRANO.Shared.Html;
using SELRANO.Shared.HtmlDom;
using Xunit;

namespace SELRANO.Shared.Tests
{
	public class CHtmlTests
	{
		[Fact]
		public void EntityToStringConvertsNamedDecimalAndHexEntities()
		{
			CHtmlEntitiesConverter converter = CHtmlEntitiesConverter.Instance;
			Assert.Equal("\"", converter.EntityToString("&quot;"));
			Assert.Equal("\"", converter.EntityToString("&#34;"));
			Assert.Equal("\"", converter.EntityToString("&#x22;"));
			Assert.Equal("\u2203", converter.EntityToString("&exist;"));
			Assert.Contains("&amp;", converter.GetAllEntities());
			// An unknown named entity throws FormatException here, while the remover leaves the
			// same text unchanged.
			Assert.Throws<FormatException>(() => converter.EntityToString("&foo;"));
		}

		[Fact]
		public void RemoverMapsReplacedPositions()
		{
			CHtmlEntitiesRemoverResult result = CHtmlEntitiesRemover.Instance.Proceed("a&amp;b&lt;c");
			Assert.Equal("a&b<c", result.PureText);
			// CompressedCharsInRange counts source characters dropped by replacements landing in
			// an output range: "&amp;" is 5 characters shrunk to 1, so output range 0..2 reports
			// 4, and "&lt;" at output 3 reports 4-1=3.
			Assert.Equal(4, result.CompressedCharsInRange(0, 2));
			Assert.Equal(3, result.CompressedCharsInRange(3, 1));

			// numeric forms
			result = CHtmlEntitiesRemover.Instance.Proceed("a&#34;b&#x41;c");
			Assert.Equal("a\"bAc", result.PureText);
			// "&#34;" is 5 characters shrunk to 1, giving 4; "&#x41;" is 6 shrunk to 1, giving 5.
			Assert.Equal(4, result.CompressedCharsInRange(1, 1));
			Assert.Equal(5, result.CompressedCharsInRange(3, 1));
		}

		[Fact]
		public void RemoverDropsCrlfAndKeepsUnknownEntities()
		{
			// A CRLF pair is removed outright, and its 2 dropped characters are counted in the
			// output range 0..2.
			CHtmlEntitiesRemoverResult result = CHtmlEntitiesRemover.Instance.Proceed("a\r\nb");
			Assert.Equal("ab", result.PureText);
			Assert.Equal(2, result.CompressedCharsInRange(0, 2));

			// replacements that meet at one output position share its entry
			result = CHtmlEntitiesRemover.Instance.Proceed("a\r\n\r\n&amp;b");
			Assert.Equal("a&b", result.PureText);
			// Two CRLF pairs drop 4 and "&amp;" drops 4 more, so output position 1 reports 8.
			Assert.Equal(8, result.CompressedCharsInRange(1, 1));

			// the unknown entity neither changes nor shifts the map
			result = CHtmlEntitiesRemover.Instance.Proceed("&foo;&amp;");
			Assert.Equal("&foo;&", result.PureText);
			// The first 5 output characters are the untouched "&foo;", so they report 0; the
			// "&amp;" at output 5 reports 4.
			Assert.Equal(0, result.CompressedCharsInRange(0, 5));
			Assert.Equal(4, result.CompressedCharsInRange(5, 1));

			// When nothing is replaced, Proceed answers null rather than a result.
			Assert.Null(CHtmlEntitiesRemover.Instance.Proceed("plain &foo; text"));
		}

		[Fact]
		public void StripperSplitsMarkupInSourceOrder()
		{
			CHtmlStripper stripper = new CHtmlStripper();
			stripper.Proceed("<p>Hi<b>x</b></p> tail");
			// Each entry is kind, value, source index and length. A text fragment sits between
			// each pair of tags even when it is empty, as at index 13 with length 0.
			string[] aExpected = { "tag p <p> 0 3", "text Hi 3 2", "tag b <b> 5 3", "text x 8 1", "tag b </b> 9 4",
				"text  13 0", "tag p </p> 13 4", "text  tail 17 5" };
			List<string> listActual = new List<string>();
			foreach(IPositionedTextFragment fragment in stripper.Result)
			{
				CHtmlFragmentTag tag = fragment as CHtmlFragmentTag;
				string sKind = tag != null ? "tag " + tag.TagName : "text";
				listActual.Add(string.Format("{0} {1} {2} {3}", sKind, fragment.Value, fragment.Index, fragment.Length));
			}
			Assert.Equal(aExpected, listActual);

			// a handler that answers false stops after the fragment it was given
			stripper.OnTextFragmentExtracted += fragment => fragment is CHtmlFragmentText;
			stripper.Proceed("a<p>b");
			Assert.Equal(new[] { "a", "<p>" }, stripper.Result.ConvertAll(fragment => fragment.Value));

			// Null input leaves Result empty, and the two fragments from the previous run are
			// gone.
			stripper.Proceed(null);
			Assert.Empty(stripper.Result);
		}

		[Fact]
		public void TextFragmentGeneratesPureText()
		{
			CHtmlFragmentText text = new CHtmlFragmentText("a&amp;b", 0, 7);
			text.GeneratePureTextRepresentation();
			Assert.Equal("a&b", text.PureText.PureText);

			// Text made only of spaces and a line break leaves PureText null.
			CHtmlFragmentText blank = new CHtmlFragmentText(" \r\n ", 0, 4);
			blank.GeneratePureTextRepresentation();
			Assert.Null(blank.PureText);
		}

		[Fact]
		public void FragmentsListEditsAndRebuildsMarkup()
		{
			CHtmlFragmentText a = new CHtmlFragmentText("a", 0, 1);
			CHtmlFragmentText b = new CHtmlFragmentText("b", 1, 1);
			CHtmlFragmentText x = new CHtmlFragmentText("x", 0, 1);
			// Tracing the edits: [a,b], then [a,x,b], then [a,x,b,br], then [a,x,y,b,br], and
			// after removing a, [x,y,b,br]; ToString joins their values.
			CTextFragmentsList list = new CTextFragmentsList { a, b };
			list.InsertBefore(b, x);
			list.InsertAfter(b, new CHtmlFragmentTag("br", "<br>", 0, 4));
			list.InsertAfter(x, new CHtmlFragmentText("y", 0, 1));
			list.RemoveFragment(a);
			Assert.Equal("xyb<br>", list.ToString());
			Assert.Equal(new List<ITextFragment> { x }, list.Subfragments(0, 0));

			// Inserting next to a fragment no longer in the list throws exactly Exception, not a
			// subclass.
			Assert.Throws<Exception>(() => list.InsertBefore(a, x));
			Assert.Empty(list.Subfragments(2, 1));
			Assert.Empty(list.Subfragments(0, list.Count));
		}

		[Fact]
		public void DocumentTypesTagsAndPairsClosingPeers()
		{
			CHtmlDocument doc = new CHtmlDocument();
			// Tags sit at even indexes because a text fragment, empty if need be, follows every
			// tag but the last. Nested spans pair with the nearest matching closing tag first.
			doc.Load("<body><span>a<span>b</span></span><img src=x /><p>t</p></body>");
			Assert.Equal("<body><span>a<span>b</span></span><img src=x /><p>t</p></body>", doc.ToString());
			CHtmlFragmentTagBody body = Assert.IsType<CHtmlFragmentTagBody>(doc[0]);
			CHtmlFragmentTagEx spanOuter = Assert.IsType<CHtmlFragmentTagEx>(doc[2]);
			CHtmlFragmentTagEx spanInner = Assert.IsType<CHtmlFragmentTagEx>(doc[4]);
			Assert.Equal(EnumTagType.tagOpening, spanOuter.TagType);
			Assert.Same(doc[6], spanInner.ClosingPeerTag);
			Assert.Same(doc[8], spanOuter.ClosingPeerTag);
			Assert.Equal(EnumTagType.tagClosing, spanOuter.ClosingPeerTag.TagType);
			CHtmlFragmentTagImg img = Assert.IsType<CHtmlFragmentTagImg>(doc[10]);
			Assert.Equal(EnumTagType.tagSelfClosing, img.TagType);
			Assert.Null(img.ClosingPeerTag);
			// A p tag has no specialised class and stays a plain CHtmlFragmentTag.
			Assert.IsType<CHtmlFragmentTag>(doc[12]);
			Assert.IsType<CHtmlFragmentText>(doc[13]);
			Assert.Same(doc[doc.Count - 1], body.ClosingPeerTag);

			doc.Load("<div class=sig><div>x</div></div>");
			// Load replaces the earlier content: 4 tags and the 3 texts between them make 7, with
			// no text after the last tag.
			Assert.Equal(7, doc.Count);
			CHtmlFragmentTagDiv divOuter = Assert.IsType<CHtmlFragmentTagDiv>(doc[0]);
			CHtmlFragmentTagDiv divInner = Assert.IsType<CHtmlFragmentTagDiv>(doc[2]);
			Assert.Equal("sig", divOuter.ClassName);
			Assert.Same(doc[4], divInner.ClosingPeerTag);
			Assert.Same(doc[6], divOuter.ClosingPeerTag);
		}

		[Fact]
		public void BodyRemovesStationeryParameters()
		{
			CHtmlDocument doc = new CHtmlDocument();
			doc.Load("<body bgcolor=\"#ffffff\" text=black link=blue vlink=purple background=bg.png>");
			CHtmlFragmentTagBody body = Assert.IsType<CHtmlFragmentTagBody>(doc[0]);
			// Parameter values keep their quotes; a missing name gives null.
			Assert.Equal("\"#ffffff\"", body.GetParameterValue("bgcolor"));
			Assert.Null(body.GetParameterValue("alink"));
			Assert.Equal("", body.GetParameterValue(""));

			body.RemoveStationeryParameters();
			// bgcolor, link, vlink and background are dropped, while text and a trailing space
			// remain.
			Assert.Equal("<body text=black >", body.Value);
			Assert.Null(body.GetParameterValue("bgcolor"));

			// a repeated name keeps its first value
			doc.Load("<body text=black text=red>");
			Assert.Equal("black", Assert.IsType<CHtmlFragmentTagBody>(doc[0]).GetParameterValue("text"));
		}

		[Fact]
		public void ImgReadsSourceImage()
		{
			CHtmlDocument doc = new CHtmlDocument();
			doc.Load("<img src=\"cid:image001.png@01D2\">");
			Assert.Equal("\"cid:image001.png@01D2\"", Assert.IsType<CHtmlFragmentTagImg>(doc[0]).SourceImage);
		}

		[Fact]
		public void DivReadsClassName()
		{
			CHtmlDocument doc = new CHtmlDocument();
			doc.Load("<div class=signature><div>");
			Assert.Equal("signature", Assert.IsType<CHtmlFragmentTagDiv>(doc[0]).ClassName);
			// A div without a class gives an empty string, not null; doc[2] is the second div
			// because doc[1] is the empty text between them.
			Assert.Equal("", Assert.IsType<CHtmlFragmentTagDiv>(doc[2]).ClassName);
		}
	}
}
