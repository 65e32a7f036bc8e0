using System;
using System.Collections.Generic;

namespace SELRANO.Shared.Html
{
	/// <summary>
	/// Maps entity names to code points and turns named, decimal or hex entity text into a string.
	/// </summary>
	public class CHtmlEntitiesConverter
	{
		private static object m_syncRoot = new Object();
		private static volatile CHtmlEntitiesConverter m_instance;
		/// <summary>
		/// Keys are case-sensitive, so "Agrave" and "agrave" are separate entries.
		/// </summary>
		protected Dictionary<string, Int32> m_entities = new Dictionary<string, int>();

		public CHtmlEntitiesConverter()
		{
			CreateMap();
		}

		/// <summary>
		/// Double-checked locking. The volatile field makes the second null check see an instance
		/// built on another thread.
		/// </summary>
		public static CHtmlEntitiesConverter Instance
		{
			get
			{
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new CHtmlEntitiesConverter();
					}
				}

				return m_instance;
			}
		}

		/// <summary>
		/// Get pretty list of all existing HTML entities.
		/// </summary>
		public List<string> GetAllEntities()
		{
			// Each key is wrapped as "&key;", so "amp" gives "&amp;".
			List<string> listRes = new List<string>();
			foreach(KeyValuePair<string, Int32> entity in m_entities)
			{
				listRes.Add("&" + entity.Key + ";");
			}
			return listRes;
		}

		/// <summary>
		/// for example entity '&quot;' will retrun '"'
		/// </summary>
		/// <param name="strHtmlEntity">input entity string in form '&quot', '&#34' or '&#x22'</param>
		public string EntityToString(string strHtmlEntity)
		{
			// remove '&', '#', ';' from entity string
			strHtmlEntity = strHtmlEntity.Replace("&", "");
			strHtmlEntity = strHtmlEntity.Replace("#", "");
			strHtmlEntity = strHtmlEntity.Replace(";", "");

			Int32 iValue = 0;
			// try to search in static map
			if (m_entities.TryGetValue(strHtmlEntity, out iValue))
			{
				return Char.ConvertFromUtf32(iValue);
			}
			// if character is not from static map, try use simple method
			if (strHtmlEntity[0] != 'x' && strHtmlEntity[0] != 'X')
			{
				// convert number in string to decimal
				iValue = Convert.ToInt32(strHtmlEntity);
				return Char.ConvertFromUtf32(iValue);
			}
			else
			{
				// this is a character in HEX form
				// remove 'x' or 'X' character
				strHtmlEntity = strHtmlEntity.Substring(1);
				iValue = Convert.ToInt32(strHtmlEntity, 16);
				// ConvertFromUtf32 throws for values above 0x10FFFF and for surrogate code points.
				// Code points above 0xFFFF give two chars.
				return Char.ConvertFromUtf32(iValue);
			}
			
		}

		/// <summary>
		/// Clear runs first, so calling this again rebuilds the same map. Add throws
		/// ArgumentException on a repeated name, so every new entry needs a unique key.
		/// </summary>
		private void CreateMap()
		{
			// Following information was taken from http://www.w3.org/TR/REC-html40/sgml/entities.html and correspond to XHTML 1.0
			m_entities.Clear();
			m_entities.Add("quot", (int)34);	//quotation mark
			m_entities.Add("apos", (int)39);	//apostrophe
			m_entities.Add("amp", (int)38);	//ampersand
			m_entities.Add("lt", (int)60);	//less-than sign
			m_entities.Add("gt", (int)62);	//greater-than sign
			// added ISO 8859-1
			m_entities.Add("nbsp", (int)160);	//no-break space = non-breaking space
			m_entities.Add("iexcl", (int)161);	//inverted exclamation mark
			m_entities.Add("cent", (int)162);	//cent sign
			m_entities.Add("pound", (int)163);	//pound sign
			m_entities.Add("curren", (int)164);	//currency sign
			m_entities.Add("yen", (int)165);	//yen sign = yuan sign
			m_entities.Add("brvbar", (int)166);	//broken bar = broken vertical bar
			m_entities.Add("sect", (int)167);	//section sign
			m_entities.Add("uml", (int)168);	//diaeresis = spacing diaeresis
			m_entities.Add("copy", (int)169);	//copyright sign
			m_entities.Add("ordf", (int)170);	//feminine ordinal indicator
			m_entities.Add("laquo", (int)171);	//left-pointing double angle quotation mark = left pointing guillemet
			m_entities.Add("not", (int)172);	//not sign = angled dash
			m_entities.Add("shy", (int)173);	//soft hyphen = discretionary hyphen
			m_entities.Add("reg", (int)174);	//registered sign = registered trade mark sign
			m_entities.Add("macr", (int)175);	//macron = spacing macron = overline = APL overbar
			m_entities.Add("deg", (int)176);	//degree sign
			m_entities.Add("plusmn", (int)177);	//plus-minus sign = plus-or-minus sign
			m_entities.Add("sup2", (int)178);	//superscript two = superscript digit two = squared
			m_entities.Add("sup3", (int)179);	//superscript three = superscript digit three = cubed
			m_entities.Add("acute", (int)180);	//acute accent = spacing acute
			m_entities.Add("micro", (int)181);	//micro sign
			m_entities.Add("para", (int)182);	//pilcrow sign = paragraph sign
			m_entities.Add("middot", (int)183);	//middle dot = Georgian comma Greek middle dot
			m_entities.Add("cedil", (int)184);	//cedilla = spacing cedilla
			m_entities.Add("sup1", (int)185);	//superscript one = superscript digit one
			m_entities.Add("ordm", (int)186);	//masculine ordinal indicator
			m_entities.Add("raquo", (int)187);	//right-pointing double angle quotation mark right pointing guillemet
			m_entities.Add("frac14", (int)188);	//vulgar fraction one quarter = fraction one quarter
			m_entities.Add("frac12", (int)189);	//vulgar fraction one half = fraction one half
			m_entities.Add("frac34", (int)190);	//vulgar fraction three quarters = fraction three quarters
			m_entities.Add("iquest", (int)191);	//inverted question mark = turned question mark
			m_entities.Add("times", (int)215);	//multiplication sign
			m_entities.Add("divide", (int)247);	//division sign
			m_entities.Add("Agrave", (int)192);	//Latin capital letter A with grave = Latin capital letter A grave
			m_entities.Add("Aacute", (int)193);	//Latin capital letter A with acute
			m_entities.Add("Acirc", (int)194);	//Latin capital letter A with circumflex
			m_entities.Add("Atilde", (int)195);	//Latin capital letter A with tilde
			m_entities.Add("Auml", (int)196);	//Latin capital letter A with diaeresis
			m_entities.Add("Aring", (int)197);	//Latin capital letter A with ring above = Latin capital letter A ring
			m_entities.Add("AElig", (int)198);	//Latin capital letter AE = Latin capital ligature AE
			m_entities.Add("Ccedil", (int)199);	//Latin capital letter C with cedilla
			m_entities.Add("Egrave", (int)200);	//Latin capital letter E with grave
			m_entities.Add("Eacute", (int)201);	//Latin capital letter E with acute
			m_entities.Add("Ecirc", (int)202);	//Latin capital letter E with circumflex
			m_entities.Add("Euml", (int)203);	//Latin capital letter E with diaeresis
			m_entities.Add("Igrave", (int)204);	//Latin capital letter I with grave
			m_entities.Add("Iacute", (int)205);	//Latin capital letter I with acute
			m_entities.Add("Icirc", (int)206);	//Latin capital letter I with circumflex
			m_entities.Add("Iuml", (int)207);	//Latin capital letter I with diaeresis
			m_entities.Add("ETH", (int)208);	//Latin capital letter ETH
			m_entities.Add("Ntilde", (int)209);	//Latin capital letter N with tilde
			m_entities.Add("Ograve", (int)210);	//Latin capital letter O with grave
			m_entities.Add("Oacute", (int)211);	//Latin capital letter O with acute
			m_entities.Add("Ocirc", (int)212);	//Latin capital letter O with circumflex
			m_entities.Add("Otilde", (int)213);	//Latin capital letter O with tilde
			m_entities.Add("Ouml", (int)214);	//Latin capital letter O with diaeresis
			m_entities.Add("Oslash", (int)216);	//Latin capital letter O with stroke = Latin capital letter O slash
			m_entities.Add("Ugrave", (int)217);	//Latin capital letter U with grave
			m_entities.Add("Uacute", (int)218);	//Latin capital letter U with acute
			m_entities.Add("Ucirc", (int)219);	//Latin capital letter U with circumflex
			m_entities.Add("Uuml", (int)220);	//Latin capital letter U with diaeresis
			m_entities.Add("Yacute", (int)221);	//Latin capital letter Y with acute
			m_entities.Add("THORN", (int)222);	//Latin capital letter THORN
			m_entities.Add("szlig", (int)223);	//Latin small letter sharp s = ess-zed
			m_entities.Add("agrave", (int)224);	//Latin small letter a with grave = Latin small letter a grave
			m_entities.Add("aacute", (int)225);	//Latin small letter a with acute
			m_entities.Add("acirc", (int)226);	//Latin small letter a with circumflex
			m_entities.Add("atilde", (int)227);	//Latin small letter a with tilde
			m_entities.Add("auml", (int)228);	//Latin small letter a with diaeresis
			m_entities.Add("aring", (int)229);	//Latin small letter a with ring above = Latin small letter a ring
			m_entities.Add("aelig", (int)230);	//Latin small letter ae = Latin small ligature ae
			m_entities.Add("ccedil", (int)231);	//Latin small letter c with cedilla
			m_entities.Add("egrave", (int)232);	//Latin small letter e with grave
			m_entities.Add("eacute", (int)233);	//Latin small letter e with acute
			m_entities.Add("ecirc", (int)234);	//Latin small letter e with circumflex
			m_entities.Add("euml", (int)235);	//Latin small letter e with diaeresis
			m_entities.Add("igrave", (int)236);	//Latin small letter i with grave
			m_entities.Add("iacute", (int)237);	//Latin small letter i with acute
			m_entities.Add("icirc", (int)238);	//Latin small letter i with circumflex
			m_entities.Add("iuml", (int)239);	//Latin small letter i with diaeresis
			m_entities.Add("eth", (int)240);	//Latin small letter eth
			m_entities.Add("ntilde", (int)241);	//Latin small letter n with tilde
			m_entities.Add("ograve", (int)242);	//Latin small letter o with grave
			m_entities.Add("oacute", (int)243);	//Latin small letter o with acute
			m_entities.Add("ocirc", (int)244);	//Latin small letter o with circumflex
			m_entities.Add("otilde", (int)245);	//Latin small letter o with tilde
			m_entities.Add("ouml", (int)246);	//Latin small letter o with diaeresis
			m_entities.Add("oslash", (int)248);	//Latin small letter o with stroke = Latin small letter o slash
			m_entities.Add("ugrave", (int)249);	//Latin small letter u with grave
			m_entities.Add("uacute", (int)250);	//Latin small letter u with acute
			m_entities.Add("ucirc", (int)251);	//Latin small letter u with circumflex
			m_entities.Add("uuml", (int)252);	//Latin small letter u with diaeresis
			m_entities.Add("yacute", (int)253);	//Latin small letter y with acute
			m_entities.Add("thorn", (int)254);	//Latin small letter thorn
			m_entities.Add("yuml", (int)255);	//Latin small letter y with diaeresis
			// mathematical symbols
			m_entities.Add("forall", (int)8704);	//for all
			m_entities.Add("part", (int)8706);	//partial differential
			m_entities.Add("exist", (int)8707);	//there exists
			m_entities.Add("empty", (int)8709);	//empty set = null set = diameter
			m_entities.Add("nabla", (int)8711);	//nabla = backward difference
			m_entities.Add("isin", (int)8712);	//element of
			m_entities.Add("notin", (int)8713);	//not an element of
			m_entities.Add("ni", (int)8715);	//contains as member
			m_entities.Add("prod", (int)8719);	//n-ary product = product sign
			m_entities.Add("sum", (int)8721);	//n-ary sumation
			m_entities.Add("minus", (int)8722);	//minus sign
			m_entities.Add("lowast", (int)8727);	//asterisk operator
			m_entities.Add("radic", (int)8730);	//square root = radical sign
			m_entities.Add("prop", (int)8733);	//proportional to
			m_entities.Add("infin", (int)8734);	//infinity
			m_entities.Add("ang", (int)8736);	//angle
			m_entities.Add("and", (int)8743);	//logical and = wedge
			m_entities.Add("or", (int)8744);	//logical or = vee
			m_entities.Add("cap", (int)8745);	//intersection = cap
			m_entities.Add("cup", (int)8746);	//union = cup
			m_entities.Add("int", (int)8747);	//integral
			m_entities.Add("there4", (int)8756);	//therefore
			m_entities.Add("sim", (int)8764);	//tilde operator = varies with = similar to
			m_entities.Add("cong", (int)8773);	//approximately equal to
			m_entities.Add("asymp", (int)8776);	//almost equal to = asymptotic to
			m_entities.Add("ne", (int)8800);	//not equal to
			m_entities.Add("equiv", (int)8801);	//identical to
			m_entities.Add("le", (int)8804);	//less-than or equal to
			m_entities.Add("ge", (int)8805);	//greater-than or equal to
			m_entities.Add("sub", (int)8834);	//subset of
			m_entities.Add("sup", (int)8835);	//superset of
			m_entities.Add("nsub", (int)8836);	//not a subset of
			m_entities.Add("sube", (int)8838);	//subset of or equal to
			m_entities.Add("supe", (int)8839);	//superset of or equal to
			m_entities.Add("oplus", (int)8853);	//circled plus = direct sum
			m_entities.Add("otimes", (int)8855);	//circled times = vector product
			m_entities.Add("perp", (int)8869);	//up tack = orthogonal to = perpendicular
			m_entities.Add("sdot", (int)8901);	//dot operator
			m_entities.Add("Alpha", (int)913);	//Greek capital letter alpha
			m_entities.Add("Beta", (int)914);	//Greek capital letter beta
			m_entities.Add("Gamma", (int)915);	//Greek capital letter gamma
			m_entities.Add("Delta", (int)916);	//Greek capital letter delta
			m_entities.Add("Epsilon", (int)917);	//Greek capital letter epsilon
			m_entities.Add("Zeta", (int)918);	//Greek capital letter zeta
			m_entities.Add("Eta", (int)919);	//Greek capital letter eta
			m_entities.Add("Theta", (int)920);	//Greek capital letter theta
			m_entities.Add("Iota", (int)921);	//Greek capital letter iota
			m_entities.Add("Kappa", (int)922);	//Greek capital letter kappa
			m_entities.Add("Lambda", (int)923);	//Greek capital letter lambda
			m_entities.Add("Mu", (int)924);	//Greek capital letter mu
			m_entities.Add("Nu", (int)925);	//Greek capital letter nu
			m_entities.Add("Xi", (int)926);	//Greek capital letter xi
			m_entities.Add("Omicron", (int)927);	//Greek capital letter omicron
			m_entities.Add("Pi", (int)928);	//Greek capital letter pi
			m_entities.Add("Rho", (int)929);	//Greek capital letter rho
			m_entities.Add("Sigma", (int)931);	//Greek capital letter sigma
			m_entities.Add("Tau", (int)932);	//Greek capital letter tau
			m_entities.Add("Upsilon", (int)933);	//Greek capital letter upsilon
			m_entities.Add("Phi", (int)934);	//Greek capital letter phi
			m_entities.Add("Chi", (int)935);	//Greek capital letter chi
			m_entities.Add("Psi", (int)936);	//Greek capital letter psi
			m_entities.Add("Omega", (int)937);	//Greek capital letter omega
			m_entities.Add("alpha", (int)945);	//Greek small letter alpha
			m_entities.Add("beta", (int)946);	//Greek small letter beta
			m_entities.Add("gamma", (int)947);	//Greek small letter gamma
			m_entities.Add("delta", (int)948);	//Greek small letter delta
			m_entities.Add("epsilon", (int)949);	//Greek small letter epsilon
			m_entities.Add("zeta", (int)950);	//Greek small letter zeta
			m_entities.Add("eta", (int)951);	//Greek small letter eta
			m_entities.Add("theta", (int)952);	//Greek small letter theta
			m_entities.Add("iota", (int)953);	//Greek small letter iota
			m_entities.Add("kappa", (int)954);	//Greek small letter kappa
			m_entities.Add("lambda", (int)955);	//Greek small letter lambda
			m_entities.Add("mu", (int)956);	//Greek small letter mu
			m_entities.Add("nu", (int)957);	//Greek small letter nu
			m_entities.Add("xi", (int)958);	//Greek small letter xi
			m_entities.Add("omicron", (int)959);	//Greek small letter omicron
			m_entities.Add("pi", (int)960);	//Greek small letter pi
			m_entities.Add("rho", (int)961);	//Greek small letter rho
			m_entities.Add("sigmaf", (int)962);	//Greek small letter final sigma
			m_entities.Add("sigma", (int)963);	//Greek small letter sigma
			m_entities.Add("tau", (int)964);	//Greek small letter tau
			m_entities.Add("upsilon", (int)965);	//Greek small letter upsilon
			m_entities.Add("phi", (int)966);	//Greek small letter phi
			m_entities.Add("chi", (int)967);	//Greek small letter chi
			m_entities.Add("psi", (int)968);	//Greek small letter psi
			m_entities.Add("omega", (int)969);	//Greek small letter omega
			m_entities.Add("thetasym", (int)977);	//Greek small letter theta symbol
			m_entities.Add("upsih", (int)978);	//Greek upsilon with hook symbol
			m_entities.Add("piv", (int)982);	//Greek pi symbol
			m_entities.Add("OElig", (int)338);	//Latin capital ligature oe
			m_entities.Add("oelig", (int)339);	//Latin small ligature oe
			m_entities.Add("Scaron", (int)352);	//Latin capital letter s with caron
			m_entities.Add("scaron", (int)353);	//Latin small letter s with caron
			m_entities.Add("Yuml", (int)376);	//Latin capital letter y with diaeresis
			m_entities.Add("fnof", (int)402);	//Latin small letter f with hook = function = florin
			m_entities.Add("circ", (int)710);	//modifier letter circumflex accent
			m_entities.Add("tilde", (int)732);	//small tilde
			//-- General Punctuation
			m_entities.Add("ensp", (int)8194);	//En space
			m_entities.Add("emsp", (int)8195);	//Em space
			m_entities.Add("thinsp", (int)8201);	//Thin space
			m_entities.Add("zwnj", (int)8204);	//Zero width non-joiner
			m_entities.Add("zwj", (int)8205);	//Zero width joiner
			m_entities.Add("lrm", (int)8206);	//Left-to-right mark
			m_entities.Add("rlm", (int)8207);	//Right-to-left mark
			m_entities.Add("ndash", (int)8211);	//En dash
			m_entities.Add("mdash", (int)8212);	//Em dash
			m_entities.Add("lsquo", (int)8216);	//Left single quotation mark
			m_entities.Add("rsquo", (int)8217);	//Right single quotation mark
			m_entities.Add("sbquo", (int)8218);	//Single low-9 quotation mark
			m_entities.Add("ldquo", (int)8220);	//Left double quotation mark
			m_entities.Add("rdquo", (int)8221);	//Right double quotation mark
			m_entities.Add("bdquo", (int)8222);	//Double low-9 quotation mark
			m_entities.Add("dagger", (int)8224);	//Dagger
			m_entities.Add("Dagger", (int)8225);	//Double dagger
			m_entities.Add("bull", (int)8226);	//Bullet = black small circle
			m_entities.Add("hellip", (int)8230);	//Horizontal ellipsis = three dot leader
			m_entities.Add("permil", (int)8240);	//Per mille sign
			m_entities.Add("prime", (int)8242);	//Prime = minutes = feet
			m_entities.Add("Prime", (int)8243);	//Double prime = seconds = inches
			m_entities.Add("lsaquo", (int)8249);	//Single left-pointing angle quotation mark
			m_entities.Add("rsaquo", (int)8250);	//Single right-pointing angle quotation mark
			m_entities.Add("oline", (int)8254);	//Overline = spacing overscore
			m_entities.Add("frasl", (int)8260);	//Fraction slash
			m_entities.Add("euro", (int)8364);	//Euro sign
			m_entities.Add("image", (int)8465);	//Black-letter capital I = imaginary part
			m_entities.Add("weierp", (int)8472);	//Script capital P = power set
			m_entities.Add("real", (int)8476);	//Black-letter capital R = real part symbol
			m_entities.Add("trade", (int)8482);	//Trade mark sign
			m_entities.Add("alefsym", (int)8501);	//Alef symbol = first transfinite cardinal
			//-- Arrows
			m_entities.Add("larr", (int)8592);	//Leftwards arrow
			m_entities.Add("uarr", (int)8593);	//Upwards arrow
			m_entities.Add("rarr", (int)8594);	//Rightwards arrow
			m_entities.Add("darr", (int)8595);	//Downwards arrow
			m_entities.Add("harr", (int)8596);	//Left right arrow
			m_entities.Add("crarr", (int)8629);	//Downwards arrow with corner leftwards
			m_entities.Add("lArr", (int)8656);	//Leftwards double arrow
			m_entities.Add("uArr", (int)8657);	//Upwards double arrow
			m_entities.Add("rArr", (int)8658);	//Rightwards double arrow
			m_entities.Add("dArr", (int)8659);	//Downwards double arrow
			m_entities.Add("hArr", (int)8660);	//Left right double arrow
			m_entities.Add("lceil", (int)8968);	//	Left ceiling = APL upstile
			m_entities.Add("rceil", (int)8969);	//Right ceiling
			m_entities.Add("lfloor", (int)8970);	//Left floor = APL downstile
			m_entities.Add("rfloor", (int)8971);	//Right floor
			m_entities.Add("lang", (int)9001);	//Left-pointing angle bracket = bra
			m_entities.Add("rang", (int)9002);	//Right-pointing angle bracket = ket
			m_entities.Add("loz", (int)9674);	//Lozenge
			m_entities.Add("spades", (int)9824);	//Black spade suit
			m_entities.Add("clubs", (int)9827);	//Black club suit = shamrock
			m_entities.Add("hearts", (int)9829);	//Black heart suit = valentine
			m_entities.Add("diams", (int)9830);	//Black diamond suit
		}
	}
}
