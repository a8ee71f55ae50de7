/*
 * Moves survey points between the drawing and point files in many fixed instrument layouts. Points
 * collects marked VectorDraw block inserts into Point structs, turning drawing X/Y/Z into E/N/Z
 * and scaling by the document unit. PointsWrite then sends the array to one writer per Formats
 * value. In the other direction, PointsRead opens a file and hands it to a per-format reader, or
 * to UnknownRead for layouts described by the user. Each reader fills a list while reporting
 * progress through master.Progress. The Number helpers split a point number into a text prefix and
 * a trailing integer, so numbering and sorting put "A9" before "A10".
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
namespace mm
{
	/// <summary>
	/// Every member is static. Callers pass the MasterForm whose Document, Selection and Progress
	/// the methods read from and report to.
	/// </summary>
	internal static class PointData
	{
		#region definitions
		/// <summary>
		/// Walks back from the end of text and moves each trailing ASCII digit into num, so prefix
		/// ends up as everything before the last run of digits. A null text throws at text.Length.
		/// With no trailing digits, number is 0 and prefix is the whole text. Leading zeros of the
		/// number are lost: "A007" gives prefix "A" and number 7.
		/// </summary>
		public static void Number (string text, ref string prefix, ref long number)
		{
			string num = "";
			for (int i = text.Length - 1; i >= 0; --i)
			{
				char c = text [i];
				if ("1234567890".IndexOf (c) == -1) break;
				num = c.ToString () + num;
				// Remove(i) cuts text at the digit just taken, so after the loop text holds only
				// the non-digit head.
				text = text.Remove (i);
			}
			prefix = text;
			// Eighteen decimal digits always fit in a long, whose maximum has nineteen.
			int numlen = num.Length, maxlen = 18;
			if (numlen > maxlen)
			{
				// Extra leading digits go back into the prefix. For "P12345678901234567890" (20
				// digits), the prefix becomes "P12" and the number 345678901234567890.
				prefix += num.Substring (0, numlen - maxlen);
				num = num.Substring (numlen - maxlen, maxlen);
			}
			if (string.IsNullOrEmpty (num))
			{
				number = 0;
				return;
			}
			number = long.Parse (num);
		}
		/// <summary>
		/// Rebuilds the text with the trailing integer moved by step. Zero padding is not kept:
		/// "A007" with step 1 gives "A8". A text with no digits counts as 0, so "K" gives "K1". A
		/// negative step can produce a minus sign, as with "A0" and -1 giving "A-1".
		/// </summary>
		public static string NumberNext (string current, int step)
		{
			string prefix = "";
			long number = 0;
			Number (current, ref prefix, ref number);
			number += step;
			return prefix + number.ToString ();
		}
		/// <summary>
		/// Compares by prefix first, ignoring case under the current culture, and then numerically
		/// by the trailing integer. So "p2" sorts before "P10" because the prefixes tie and 2 &lt;
		/// 10. Also "A01" and "A1" compare equal.
		/// </summary>
		public static int NumberCompare (string a, string b)
		{
			string prefixa = "", prefixb = "";
			long numbera = 0, numberb = 0;
			Number (a, ref prefixa, ref numbera);
			Number (b, ref prefixb, ref numberb);
			int cmp = string.Compare (prefixa, prefixb, StringComparison.CurrentCultureIgnoreCase);
			if (cmp == 0)
				cmp = numbera < numberb ? -1 : numbera > numberb ? 1 : 0;
			return cmp;
		}
		/// <summary>
		/// Accepts letters, digits, '/', '-' and '.' only. Null or empty returns false.
		/// char.IsLetterOrDigit is Unicode-aware, so letters outside ASCII pass too.
		/// </summary>
		public static bool NumberValid (string number)
		{
			if (string.IsNullOrEmpty (number)) return false;
			for (int i = 0; i < number.Length; ++i)
				if (!char.IsLetterOrDigit (number[i])
					&& number[i] != '/' && number[i] != '-'
					&& number[i] != '.')
					return false;
			return true;
		}
		/// <summary>
		/// Valid input is returned unchanged. Otherwise every character that NumberValid would
		/// reject is dropped, so "12 A#" becomes "12A". Null, empty, or a result with nothing left
		/// all give "0".
		/// </summary>
		public static string NumberModifyValid (string number)
		{
			if (NumberValid (number)) return number;
			if (string.IsNullOrEmpty (number)) return "0";
			string val = "";
			for (int i = 0; i < number.Length; ++i)
				if (char.IsLetterOrDigit (number[i])
					|| number[i] == '/' || number[i] == '-'
					|| number[i] == '.')
					val += number[i].ToString ();
			if (val.Length <= 0) return "0";
			return val;
		}
		/// <summary>
		/// Scales in place by 1000 only when Utility.UnitIsMM reports a millimetre drawing. N, E,
		/// Z, A, B and D are scaled; H and the string deltas are left as they are.
		/// </summary>
		public static void ToDrawing (vdDocument doc, ref Point pt)
		{
			// Transform from survey data unit (meter/millimeter) to drawing unit (mm/m)
			double unit = Utility.UnitIsMM (doc) ? 1000 : 1;
			pt.N *= unit; pt.E *= unit; pt.Z *= unit;
			pt.A *= unit; pt.B *= unit; pt.D *= unit;
		}
		/// <summary>
		/// Inverse of ToDrawing, scaling the same six fields by 0.001 for millimetre drawings.
		/// </summary>
		public static void FromDrawing (vdDocument doc, ref Point pt)
		{
			// Transform from drawing unit (mm/m) to survey data unit (meter/millimeter)
			double unit = Utility.UnitIsMM (doc) ? 0.001 : 1;
			pt.N *= unit; pt.E *= unit; pt.Z *= unit;
			pt.A *= unit; pt.B *= unit; pt.D *= unit;
		}
		/// <summary>
		/// Swaps axis order as well as scaling. N=100, E=200, Z=5 in a millimetre drawing becomes
		/// (200000, 100000, 5000).
		/// </summary>
		public static gPoint ToDrawingPoint (vdDocument doc, Point pt)
		{
			// Transform from survey point to drawing point
			// Drawing is X to East, Y to North, Z to top
			double unit = Utility.UnitIsMM (doc) ? 1000 : 1;
			return new gPoint (pt.E * unit, pt.N * unit, pt.Z * unit);
		}
		/// <summary>
		/// Only N, E and Z are set. Number, Code and the other reference fields keep their defaults
		/// (null), so callers fill them afterwards, as Points does.
		/// </summary>
		public static Point FromDrawingPoint (vdDocument doc, gPoint gpt)
		{
			// Transform from drawing point to survey point
			// Drawing is X to East, Y to North, Z to top
			double unit = Utility.UnitIsMM (doc) ? 0.001 : 1;
			return new Point { N = gpt.y * unit, E = gpt.x * unit, Z = gpt.z * unit };
		}
		/// <summary>
		/// In-place selection sort by NumberCompare. Each comparison re-parses both numbers, and
		/// the swaps can reorder points whose numbers compare equal. For numbers "10", "9", "A1",
		/// the empty prefixes come before "A", giving 9, 10, A1.
		/// </summary>
		public static void PointSort (Point[] points)
		{
			int length = points.Length;
			for (int i = 0; i < length; ++i)
			{
				int min = i;
				for (int j = i + 1; j < length; ++j)
				{
					if (NumberCompare (points[j].Number, points[min].Number) < 0)
						min = j;
				}
				if (min != i)
				{
					Point tmp = points[min];
					points[min] = points[i];
					points[i] = tmp;
				}
			}
		}
		/// <summary>
		/// A value type: the writers copy an element into a local and pad or truncate that copy, so
		/// the caller's array is never changed. N, E and Z are survey coordinates; the readers and
		/// writers here touch only Number, Code, N, E and Z.
		/// </summary>
		public struct Point
		{
			public string Number;
			public string Code;
			public double N, E, Z;
			public vdInsert Insert;
			public bool flag;
			public double A, B, H, D;
			public string dN, dE, dNE, dZ;
			public vdFigure RefEntity;
			public string LineNumber;
		}
		/// <summary>
		/// Gathers inserts carrying the MM_PNT extended property, from the user's selection or,
		/// when selected is false, from every insert in the active layout that is not deleted and
		/// whose layer is not frozen. Returns false when nothing qualifies; points is then an empty
		/// array rather than null.
		/// </summary>
		public static bool Points (MasterForm master, bool selected, out Point[] points)
		{
			points = null;
			List<Point> list = new List<Point> ();
			vdDocument doc = master.Document;
			// When selected is true, the shared master.Selection is only read. Items are added
			// only to the fresh selection built for the whole-layout case.
			vdSelection sel = selected ? master.Selection : new vdSelection ();
			if (!selected)
			{
				foreach (vdFigure fig in doc.ActiveLayOut.Entities)
				{
					if (!fig.Deleted && !fig.Layer.Frozen && fig is vdInsert &&
						fig.XProperties.FindName ("MM_PNT") != null)
						sel.AddItem (fig, true, vdSelection.AddItemCheck.Nochecking);
				}
			}
			int n = sel.Count;
			for (int i = 0; i < n; ++i)
			{
				master.Progress.Percent (Utility.Percent (i, n));
				vdFigure fig = sel[i];
				vdInsert ins = fig as vdInsert;
				// Checked again because a user selection can hold other entities and unmarked
				// inserts.
				if (ins != null && fig.XProperties.FindName ("MM_PNT") != null)
				{
					// Coordinates come from the insertion point. Number and code come from the
					// MM_NR and MM_CD properties, with "" when those are missing.
					Point pnt = FromDrawingPoint (doc, ins.InsertionPoint);
					pnt.Number = Utility.PropertyGet (ins, "MM_NR", "");
					pnt.Code = Utility.PropertyGet (ins, "MM_CD", "");
					pnt.Insert = ins;
					list.Add (pnt);
				}
			}
			// Resets the progress indicator once all items are processed.
			master.Progress.Percent (0);
			points = list.ToArray ();
			return list.Count != 0;
		}
		/// <summary>
		/// Only the coordinates used by the readers are cleared. A, B, H and D are not checked.
		/// A missing number or code becomes "", since the writers pad and cut them.
		/// </summary>
		private static void CheckNaN (ref Point p)
		{
			// Invariant double.Parse accepts the text "NaN", which is one way a NaN reaches this
			// method from a reader.
			if (double.IsNaN (p.N)) p.N = 0;
			if (double.IsNaN (p.E)) p.E = 0;
			if (double.IsNaN (p.Z)) p.Z = 0;
			if (p.Number == null) p.Number = "";
			if (p.Code == null) p.Code = "";
		}
		/// <summary>
		/// Unknown is -1 and the named formats run from 0 upward in declaration order. User sits
		/// apart at 100, so it never collides with a fixed format.
		/// </summary>
		public enum Formats
		{
			Unknown = -1,
			Geodimeter,
			Trimble,
			Leica8,
			Leica16,
			Sokkia2x,
			Sokkia33,
			Topcon6,
			Topcon7,
			Psion,
			Gt,
			Csv,
			Excel,
			Kof,
			TrimbleNullElevation,
			SBGGeo,
			Pih,
			User = 100,
		}

		/// <summary>
		/// Any integer that is not a member falls back to Geodimeter. 100 maps to User and -1 to
		/// Unknown, since both are defined.
		/// </summary>
		public static Formats FormatFromValue (int formatvalue)
		{
			if (!Enum.IsDefined (typeof (Formats), formatvalue)) return Formats.Geodimeter;
			return (Formats)formatvalue;
		}

		/// <summary>
		/// Lists the fixed formats in declaration order. User is never included, and Unknown only
		/// when withunknown is set, as the first entry.
		/// </summary>
		public static List<Formats> GetDefaultFormatOrder (bool withunknown = false)
		{
			List<Formats> formats = new List<Formats> {
					Formats.Geodimeter,
					Formats.Trimble,
					Formats.Leica8,
					Formats.Leica16,
					Formats.Sokkia2x,
					Formats.Sokkia33,
					Formats.Topcon6,
					Formats.Topcon7,
					Formats.Psion,
					Formats.Gt,
					Formats.Csv,
					Formats.Excel,
					Formats.Kof,
					Formats.TrimbleNullElevation,
					Formats.SBGGeo,
					Formats.Pih,
				};
			if (withunknown) formats.Insert(0, Formats.Unknown);
			return formats;
		}

		/// <summary>
		/// Joins each format's "description (patterns)|patterns" pair with '|'. The result is a
		/// WinForms FileDialog filter with one entry per list element, in list order.
		/// </summary>
		public static string GetPointFilter (List<Formats> formats)
		{
			var filterbld = new System.Text.StringBuilder (1000);
			bool first = true;
			foreach (var format in formats)
			{
				if (!first) filterbld.Append ("|");
				first = false;
				filterbld.Append (FilterString (format));
			}

			return filterbld.ToString ();
		}

		public static string FilterString (Formats format)
		{
			// FilterPatternString begins with a space, so the description and the bracketed
			// patterns read as one label.
			return FilterDescString (format) + FilterPatternString (format);
		}

		public static string FilterDescString (Formats format)
		{
			// Unknown, User and any unlisted value fall to the default text.
			switch (format)
			{
				case Formats.Geodimeter:
					return "Geodimeter/Trimble";
				case Formats.Trimble:
					return "Trimble";
				case Formats.Leica8:
					return "Leica/Geomax GSI-8";
				case Formats.Leica16:
					return "Leica/Geomax GSI-16";
				case Formats.Sokkia2x:
					return "Sokkia SDR-2X";
				case Formats.Sokkia33:
					return "Sokkia SDR-33";
				case Formats.Topcon6:
					return "Topcon GTS-6";
				case Formats.Topcon7:
					return "Topcon GTS-7";
				case Formats.Psion:
					return "Psion Geodos";
				case Formats.Gt:
					return "3D-Win/Nikon/GT";
				case Formats.Csv:
					return "Luettelo";
				case Formats.Excel:
					return "Microsoft Excel";
				case Formats.Kof:
					return "Kof";
				case Formats.TrimbleNullElevation:
					return "Trimble tasomittaus";
				case Formats.SBGGeo:
					return "SBG Geo Professional";
				case Formats.Pih:
					return "Keypro/Sonera PIH";
				default:
					return "Tuntematon";
			}
		}

		public static string FilterPatternString (Formats format)
		{
			// Several formats share *.csv, *.gsi, *.sdr or *.xyz, so the extension alone does not
			// decide which reader or writer is used.
			switch (format)
			{
				case Formats.Geodimeter:
					return " (*.gdm,*.are,*.job)|*.gdm;*.are;*.job";
				case Formats.Trimble:
					return " (*.csv)|*.csv";
				case Formats.Leica8:
					return " (*.gsi)|*.gsi";
				case Formats.Leica16:
					return " (*.gsi)|*.gsi";
				case Formats.Sokkia2x:
					return " (*.sdr)|*.sdr";
				case Formats.Sokkia33:
					return " (*.sdr)|*.sdr";
				case Formats.Topcon6:
					return " (*.xyz)|*.xyz";
				case Formats.Topcon7:
					return " (*.xyz)|*.xyz";
				case Formats.Psion:
					return " (*.odb)|*.odb";
				case Formats.Gt:
					return " (*.gt)|*.gt";
				case Formats.Csv:
					return " (*.csv)|*.csv";
				case Formats.Excel:
					return " (*.csv)|*.csv";
				case Formats.Kof:
					return " (*.kof)|*.kof";
				case Formats.TrimbleNullElevation:
					return " (*.csv)|*.csv";
				case Formats.SBGGeo:
					return " (*.geo)|*.geo";
				case Formats.Pih:
					return " (*.pih)|*.pih";
				default:
					return " (*.*)|*.*";
			}
		}

		/// <summary>
		/// Reads the stored list of user format names as one string and splits it on NUL
		/// characters. Names that fail UserFormatNameValid are dropped. The rest are sorted with
		/// the default string comparer. Each survivor adds a "|name (*.*)|*.*" entry, so the filter
		/// string can be appended straight after GetPointFilter output. With nothing stored, the
		/// list is empty and the filter is "".
		/// </summary>
		public static void ReadUserFormats (out List<string> userformatslist, out string userformatsfilter)
		{
			userformatslist = new List<string> ();
			userformatsfilter = "";
			string[] formats = null;

			// Haetaan rekisteristä luettujen pisteiden tiedostomuoto
			string str = Utility.SettingRead ("Mittapistemuoto", null, null);
			if (!string.IsNullOrEmpty (str)) formats = str.Split (new char[] { (char)0 });

			// Käyttäjän pisteiden tiedostomuodot
			if (formats != null)
			{
				foreach (var format in formats)
				{
					if (UserFormatNameValid (format))
						userformatslist.Add (format);
				}
			}

			if (userformatslist.Count > 0)
			{
				userformatslist.Sort ();
				foreach (var format in userformatslist) userformatsfilter += "|" + format + " (*.*)|*.*";
			}
		}

		/// <summary>
		/// Trims, then allows only letters, digits and whitespace. "My fmt 2" passes while "a/b"
		/// fails. Null or all-whitespace input returns false. The caller keeps the untrimmed name.
		/// </summary>
		public static bool UserFormatNameValid (string formatname)
		{
			if (string.IsNullOrWhiteSpace (formatname)) return false;
			var formatnametrimmed = formatname.Trim ();
			for (int i = 0; i < formatnametrimmed.Length; ++i)
			{
				// Vain nimeen kelpaavia merkkejä käytetään
				if (!char.IsLetterOrDigit (formatnametrimmed[i]) && !char.IsWhiteSpace (formatnametrimmed[i])) return false;
			}

			return true;
		}

		public static UnknownSurveyPointFormatSettings GetUnknownPointFormatSettings (MasterForm master, Formats format, string filename, string userformat, out bool versionvalid)
		{
			// Haetaan tuntematon tasomittauspisteiden tiedostoformaatin määrittely piirustuksen ominaisuudesta, jos siitä uloskysytään
			// tai omasta asetuksesta, jos tiedostoformaatti on tunnettu

			string unknownformat = null;
			// For Unknown, the definition lives in the "0" layer's MM_UNKNWNSRVFRMT property and
			// is shown in UnknownFormatDialog for editing. For User, it is the stored setting
			// named by userformat. For a fixed format, unknownformat stays null and the outcome
			// rests on how TryGetUnknownSurveyPointFormatSettings treats null.
			if (format == Formats.Unknown)
			{
				// Haetaan nupittupisteiden tiedoston tuntematon formaatti piirustuksen ominaisuudesta
				var layer = master.Document.Layers.FindName ("0");
				unknownformat = Utility.PropertyGet (layer, "MM_UNKNWNSRVFRMT", "");

				// Kysytään tuntemattoman tiedostoformaatin määrittely
				bool saveproperty = UnknownFormatDialog.Execute (master, filename, false, ref unknownformat);
				// Only a true dialog result saves the edited definition back to the layer.
				// Otherwise the definition is discarded and the parser receives null.
				if (saveproperty)
				{
					// Talteen piirustuksen ominaisuuteen
					Utility.PropertySet (layer, "MM_UNKNWNSRVFRMT", unknownformat);
				}
				else unknownformat = null;
			}
			else  if (format == Formats.User)
				unknownformat = Utility.SettingRead ("Mittapistemuoto", userformat, null);

			// Analysoidaan tiedostoformaattimäärittely
			UnknownSurveyPointFormatSettings settings;
			// A failed parse yields null, which UnknownRead treats as "nothing read". versionvalid
			// is passed through from the parser either way.
			bool success = UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings (unknownformat, out settings, out versionvalid);
			if (!success) return null;
			return settings;
		}

		// Luetaan tasomittauspisteet tunnetusta tai tuntemattomasta tiedostoformaatista
		public static bool PointsRead (MasterForm master, string filename, Formats format, UnknownSurveyPointFormatSettings settings, out Point[] points, out string message)
		{
			// Unknown and User need the parsed settings. Every fixed format ignores settings and
			// reports no message.
			if (format == Formats.Unknown || format == Formats.User)
				return UnknownRead (master, filename, settings, out points, out message);

			// Tunnettu tiedostoformaatti
			message = null;
			return PointsRead (master, filename, format, out points);
		}

		// Luetaan tasomittauspisteet tunnetusta tiedostoformaatista
		private static bool PointsRead (MasterForm master, string filename, Formats format, out Point[] points)
		{
			// A file that cannot be opened is swallowed and gives false with points null. A reader
			// that returns true yields an array even when no line matched, so callers can get an
			// empty result. Unknown and User match no case here and return false.
			points = null;
			bool read = false;
			StreamReader rdr = null;
			List<Point> pts = new List<Point> ();
			try { rdr = new StreamReader (filename); }
			catch { }
			if (rdr != null)
			{
				switch (format)
				{
					case Formats.Geodimeter:
						read = GeodimeterRead (master, rdr, pts);
						break;
					case Formats.Trimble:
						read = TrimbleRead (master, rdr, pts);
						break;
					case Formats.Leica8:
						read = Leica8Read (master, rdr, pts);
						break;
					case Formats.Leica16:
						read = Leica16Read (master, rdr, pts);
						break;
					case Formats.Sokkia2x:
						read = Sokkia2xRead (master, rdr, pts);
						break;
					case Formats.Sokkia33:
						read = Sokkia33Read (master, rdr, pts);
						break;
					case Formats.Topcon6:
						read = Topcon6Read (master, rdr, pts);
						break;
					case Formats.Topcon7:
						read = Topcon7Read (master, rdr, pts);
						break;
					case Formats.Psion:
						read = PsionRead (master, rdr, pts);
						break;
					case Formats.Gt:
						read = GtRead (master, rdr, pts);
						break;
					case Formats.Csv:
						read = CsvRead (master, rdr, pts);
						break;
					case Formats.Excel:
						read = ExcelRead (master, rdr, pts);
						break;
					case Formats.Kof:
						read = KofRead (master, rdr, pts);
						break;
					case Formats.TrimbleNullElevation:
						read = TrimbleRead (master, rdr, pts);
						break;
					case Formats.SBGGeo:
						read = SBGGeoRead (master, rdr, pts);
						break;
					case Formats.Pih:
						read = PihRead (master, rdr, pts);
						break;
				}
				// Each reader catches its own errors and returns, so the reader is always reached
				// here and closed.
				if (read) points = pts.ToArray ();
				rdr.Close ();
			}
			return read;
		}

		public static bool PointsWrite (MasterForm master, string filename, Formats format, Point[] points)
		{
			bool written = false;
			StreamWriter wtr = null;
			// The StreamWriter(string) constructor creates or overwrites the file with UTF-8
			// encoding. Any failure to open it returns false without writing.
			try { wtr = new StreamWriter (filename); }
			catch { }
			if (wtr != null)
			{
				switch (format)
				{
					// Every writer needs non-null Number and Code on each point; a null one throws
					// inside the writer's try and makes the whole call return false. Only the two
					// Sokkia writers also take the file name, for their header line.
					case Formats.Geodimeter:
						written = GeodimeterWrite (master, wtr, points);
						break;
					case Formats.Trimble:
						written = TrimbleWrite (master, wtr, points, false);
						break;
					case Formats.Leica8:
						written = Leica8Write (master, wtr, points);
						break;
					case Formats.Leica16:
						written = Leica16Write (master, wtr, points);
						break;
					case Formats.Sokkia2x:
						written = Sokkia2xWrite (master, filename, wtr, points);
						break;
					case Formats.Sokkia33:
						written = Sokkia33Write (master, filename, wtr, points);
						break;
					case Formats.Topcon6:
						written = Topcon6Write (master, wtr, points);
						break;
					case Formats.Topcon7:
						written = Topcon7Write (master, wtr, points);
						break;
					case Formats.Psion:
						written = PsionWrite (master, wtr, points);
						break;
					case Formats.Gt:
						written = GtWrite (master, wtr, points);
						break;
					case Formats.Csv:
						written = CsvWrite (master, wtr, points);
						break;
					case Formats.Excel:
						written = ExcelWrite (master, wtr, points);
						break;
					case Formats.Kof:
						written = KofWrite (master, wtr, points);
						break;
					case Formats.TrimbleNullElevation:
						written = TrimbleWrite (master, wtr, points, true);
						break;
					case Formats.SBGGeo:
						written = SBGGeoWrite (master, wtr, points);
						break;
					case Formats.Pih:
						written = PihWrite (master, wtr, points);
						break;
				}
				// For Unknown or User no case matches, so the file is left created but empty and
				// false is returned.
				wtr.Close ();
			}
			return written;
		}

		private static bool UnknownRead (MasterForm master, string filename, UnknownSurveyPointFormatSettings settings, out Point[] points, out string message)
		{
			points = null;
			message = null;

			// Without parsed settings there is no way to split lines, so the file is not even
			// opened.
			if (settings == null) return false;

			// Luetaan tuntemattoman tiedostoformaatin pisteet rivi kerrallaan

			bool read = false;
			StreamReader rdr = null;
			List<Point> pts = new List<Point> ();
			try { rdr = new StreamReader (filename); }
			catch { }
			if (rdr != null)
			{
				try
				{
					// Split settings are computed once and reused for every line.
					UnknownPointFormatSettings.SplitSettings setting = settings.GetSplitSettings ();

					// Itse luku
					long len = rdr.BaseStream.Length;
					while (!rdr.EndOfStream)
					{
						// Position belongs to the underlying stream, which StreamReader reads
						// ahead in buffers. The percentage therefore jumps in steps rather than
						// following each line, and the same holds in every reader below.
						master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, len));

						string line = rdr.ReadLine ();

						UnknownPointFormatSettings.LineValues values = settings.LineToSeparatedValues (line, setting);
						// A line is kept only when all three coordinates parsed. Header and
						// malformed lines are skipped silently, and number or code may still be
						// null until CheckNaN replaces them.
						if (values.Nok && values.Eok && values.Zok)
						{
							Point pt = new Point ();
							pt.Number = values.Number;
							pt.Code = values.Code;
							pt.N = values.N;
							pt.E = values.E;
							pt.Z = values.Z;
							CheckNaN (ref pt);
							pts.Add (pt);
						}
					}
					// Unlike the fixed readers, which skip a bad line and go on, any exception
					// here abandons the whole file and returns false with points null.
					read = true;
				}
				catch { read = false; }

				if (read) points = pts.ToArray ();

				rdr.Close ();
			}
			return read;
		}

		// Geodimeter tie- ja tasomittaus
		private static bool GeodimeterRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Reads label=value lines in which "5=" starts a new point. Each point is therefore
			// pushed only when the next "5=" arrives, and the last one after the loop. Labels such
			// as "4=", "37=" or "39=" that come before the first "5=" are not lost. They stay in
			// pt and end up on the first point, because first is still false at that first "5=".
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Luettavat arvot: "5=" - "4=" - "37=" - "38=" - "39="

				Point pt = new Point ();
				bool first = false;
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						// The "5=" test comes first, and StartsWith needs the label at column 0,
						// so "55=" or "15=" lines do not match any branch.
						if (line.StartsWith ("5=", StringComparison.InvariantCultureIgnoreCase))
						{
							// Vaihdettiin seuraavalle pisteelle, lisätään aiempi lista
							if (first) { pts.Add (pt); pt = new Point (); }
							pt.Number = line.Substring (2).Trim ();
							first = true;
						}
						else if (line.StartsWith ("4=", StringComparison.InvariantCultureIgnoreCase))
							pt.Code = line.Substring (2).Trim ();
						else if (line.StartsWith ("37=", StringComparison.InvariantCultureIgnoreCase))
							pt.N = double.Parse (line.Substring (3), nfo);
						else if (line.StartsWith ("38=", StringComparison.InvariantCultureIgnoreCase))
							pt.E = double.Parse (line.Substring (3), nfo);
						else if (line.StartsWith ("39=", StringComparison.InvariantCultureIgnoreCase))
							pt.Z = double.Parse (line.Substring (3), nfo);
						CheckNaN (ref pt);
					}
					catch { }
				}

				// Lisätään viimeinen vielä
				if (first) pts.Add (pt);

				// Returns true even when the file held no "5=" line at all.
				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes five labelled lines per point, in the order GeodimeterRead expects. Coordinates
		/// use three decimals with the invariant culture, so N 6161443.9194 is written as
		/// "37=6161443.919".
		/// </summary>
		private static bool GeodimeterWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine ("5=" + pt.Number);
					wtr.WriteLine ("4=" + pt.Code);
					wtr.WriteLine ("37=" + pt.N.ToString ("F3", nfo));
					wtr.WriteLine ("38=" + pt.E.ToString ("F3", nfo));
					wtr.WriteLine ("39=" + pt.Z.ToString ("F3", nfo));
				}

				return true;
			}
			catch { return false; }
		}

		// Trimble MS50, M3 (csv)
		private static bool TrimbleRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Fields are number, N, E, Z and an optional fifth column for code. A line with fewer
			// than four fields or a non-numeric coordinate throws and is skipped, which is how
			// header lines drop out.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Alla arvot ovat (esim.): "3,6161443.919,532369.163,119.6,NIV1"
				// tunniste,n,e,z,koodi

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));
					string line = rdr.ReadLine ();
					try
					{
						pt = new Point ();
						string[] vals = line.Split (new char[] { ',' });
						pt.Number = vals[0].Trim ();
						if (vals.Length > 4) pt.Code = vals[4].Trim ();
						pt.N = double.Parse (vals[1], nfo);
						pt.E = double.Parse (vals[2], nfo);
						// A blank elevation is read as 0, which lets TrimbleNullElevation files
						// come back through this same reader.
						if (Utility.StringEmpty (vals[3].Trim ()))
							vals[3] = "0";
						pt.Z = double.Parse (vals[3], nfo);
						CheckNaN (ref pt);

						// Lisätään
						pts.Add (pt);
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// With nullelevation set, the Z column is left empty but its comma stays, so every line
		/// keeps five columns: "3,6161443.919,532369.163,,NIV1".
		/// </summary>
		private static bool TrimbleWrite (MasterForm master, StreamWriter wtr, Point[] points, bool nullelevation)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Alla arvot ovat (esim.): "3,6161443.919,532369.163,119.6,NIV1"
				// tunniste,n,e,z,koodi

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine (pt.Number + "," + pt.N.ToString ("F3", nfo) + "," + pt.E.ToString ("F3", nfo) + "," + (nullelevation ? "" : pt.Z.ToString ("F3", nfo)) + "," + pt.Code);
				}

				return true;
			}
			catch { return false; }
		}

		// Leica/Geomax GSI tiedot (8 tai 16 merkin kentät)
		private static bool Leica8Read (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Handles both word widths: a leading '*' selects 16-character fields, otherwise 8.
			// That is why the Leica16 reader simply calls this one. Number and code may come from
			// earlier lines. A point is added only when one line holds all of " 81", " 82" and "
			// 83", and it is then reset.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int number;
				// Alla arvot ovat (esim.): "11170340 71NIV1 8181..10-0001365628 8282..10+0000660360 8383..10+0001433112"
				// tunniste,koodi,e,n,z

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						int start = line[0] == '*' ? 16 : 8;
						// A line whose first word code (after any '*') is "11" carries the point
						// number. In the writer's layout that number starts at column 7, or 8
						// after the '*'.
						bool stopnumbers = line.Substring (start == 16 ? 1 : 0, 2) == "11";
						// Stripping zeros undoes the writer's zero padding, so "00000007" reads
						// back as "7" and a number written as "0" reads back as "".
						if (stopnumbers) pt.Number = line.Substring (start == 16 ? 8 : 7, start).Trim ().TrimStart (new char[] { '0' });

						number = line.IndexOf (" 71");
						// The code sits 8 characters after the start of " 71", past the "....+"
						// the writer puts there.
						if (number != -1) pt.Code = line.Substring (number + 8, start).Trim ().TrimStart (new char[] { '0' });

						number = line.IndexOf (" 81");
						// Seven characters after " 81" is the sign, and start+1 characters take
						// the sign plus the digits. The writer's " 81..10+01365628" reads as
						// 1365628, divided by 1000 to give 1365.628 m.
						stopnumbers = number != -1; if (stopnumbers) pt.E = double.Parse (line.Substring (number + 7, start + 1), nfo) / 1000;

						if (stopnumbers) number = line.IndexOf (" 82");
						// stopnumbers now becomes true only if both the " 81" and the " 82" word
						// were found on this line.
						stopnumbers = stopnumbers && number != -1; if (stopnumbers) pt.N = double.Parse (line.Substring (number + 7, start + 1), nfo) / 1000;

						if (stopnumbers) number = line.IndexOf (" 83");
						stopnumbers = stopnumbers && number != -1; if (stopnumbers) pt.Z = double.Parse (line.Substring (number + 7, start + 1), nfo) / 1000;
						CheckNaN (ref pt);

						// Lisätään
						if (stopnumbers)
						{
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Coordinates go out as whole millimetres: the absolute value is padded to 8 digits, the
		/// last 8 are kept, and the sign is written separately. Values of 100000 m or more lose
		/// leading digits, so 6161443.919 m becomes 6161443919 mm, written as "61443919".
		/// </summary>
		private static bool Leica8Write (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;
				// Alla arvot ovat (esim.): "11170340 71NIV1 8181..10-0001365628 8282..10+0000660360 8383..10+0001433112"
				// tunniste,koodi,e,n,z

				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					// Left zero padding followed by keeping the last 8 characters: "42" becomes
					// "00000042" and "P1234567890" becomes "34567890".
					pt.Number = pt.Number.PadLeft (8, '0'); pt.Number = pt.Number.Substring (pt.Number.Length - 8, 8);
					// The code is padded on the left but cut from the start: "NIV1" becomes
					// "0000NIV1" and "ABCDEFGHIJ" becomes "ABCDEFGH".
					pt.Code = pt.Code.PadLeft (8, '0').Substring (0, 8);
					pt.N *= 1000; pt.E *= 1000; pt.Z *= 1000;
					string n = Math.Abs (pt.N).ToString ("F0", nfo).PadLeft (8, '0'); n = n.Substring (n.Length - 8, 8);
					string e = Math.Abs (pt.E).ToString ("F0", nfo).PadLeft (8, '0'); e = e.Substring (e.Length - 8, 8);
					string z = Math.Abs (pt.Z).ToString ("F0", nfo).PadLeft (8, '0'); z = z.Substring (z.Length - 8, 8);
					wtr.WriteLine ("11" + i.ToString ("D4", nfo) + "+" + pt.Number + " 71....+" + pt.Code + " 81..10" + (pt.E < 0 ? "-" : "+") + e + " 82..10" + (pt.N < 0 ? "-" : "+") + n + " 83..10" + (pt.Z < 0 ? "-" : "+") + z + " ");
				}

				return true;
			}
			catch { return false; }
		}

		// Leica/Geomax GSI tiedot (16 - sarakkeen - tiedot)
		private static bool Leica16Read (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Samat kuin Leica 8, mutta 16 - sarakkeisina ja alku '*'-merkillä
			return Leica8Read (master, rdr, pts);
		}
		/// <summary>
		/// Same layout as Leica8Write with 16-character words. The leading '*' tells Leica8Read to
		/// use the 16-character width.
		/// </summary>
		private static bool Leica16Write (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;
				// Kuten GSI-8, mutta 16 merkin kentät ja alussa '*'

				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					pt.Number = pt.Number.PadLeft (16, '0'); pt.Number = pt.Number.Substring (pt.Number.Length - 16, 16);
					pt.Code = pt.Code.PadLeft (16, '0').Substring (0, 16);
					pt.N *= 1000; pt.E *= 1000; pt.Z *= 1000;
					string n = Math.Abs (pt.N).ToString ("F0", nfo).PadLeft (16, '0'); n = n.Substring (n.Length - 16, 16);
					string e = Math.Abs (pt.E).ToString ("F0", nfo).PadLeft (16, '0'); e = e.Substring (e.Length - 16, 16);
					string z = Math.Abs (pt.Z).ToString ("F0", nfo).PadLeft (16, '0'); z = z.Substring (z.Length - 16, 16);
					wtr.WriteLine ("*11" + i.ToString ("D4", nfo) + "+" + pt.Number + " 71....+" + pt.Code + " 81..10" + (pt.E < 0 ? "-" : "+") + e + " 82..10" + (pt.N < 0 ? "-" : "+") + n + " 83..10" + (pt.Z < 0 ? "-" : "+") + z + " ");
				}


				return true;
			}
			catch { return false; }
		}

		// Sokkia SDR-2X tiedosto
		private static bool Sokkia2xRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Only lines starting "08" are points. Using 0-based columns: number 4–7, N 8–17, E
			// 18–27, Z 28–37 and code 38–53. A line shorter than 54 characters throws at the code
			// field and is skipped, so the code column must be present even when blank.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Mittapisterivi alkaa "08"-merkeillä
				// 1 - 2 08
				// 5 - 8 nimi
				// 9 - 18 n
				// 19 - 28 e
				// 29 - 38 z
				// 39 - 54 koodi

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						if (line.StartsWith ("08", StringComparison.InvariantCultureIgnoreCase))
						{
							pt.Number = line.Substring (4, 4).Trim ();
							pt.Code = line.Substring (38, 16).Trim ();
							pt.N = double.Parse (line.Substring (8, 10), nfo);
							pt.E = double.Parse (line.Substring (18, 10), nfo);
							pt.Z = double.Parse (line.Substring (28, 10), nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes a header with the current time and the file name padded or cut to 16 characters,
		/// then one "08CO" record per point in the columns Sokkia2xRead expects.
		/// </summary>
		private static bool Sokkia2xWrite (MasterForm master, string filename, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;

				wtr.WriteLine ("00NMSDR2X  mMies-SDR2X  " + DateTime.Now.ToString ("dd-MM-yy hh:mm", DateTimeFormatInfo.InvariantInfo) + "  211111");
				wtr.WriteLine ("10NM" + Path.GetFileNameWithoutExtension (filename).PadRight (16, ' ').Substring (0, 16));
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					// Keeps the last 4 characters, so "P10023" becomes "0023"; shorter numbers are
					// padded with spaces on the right below.
					if (pt.Number.Length > 4) pt.Number = pt.Number.Substring (pt.Number.Length - 4, 4);
					if (pt.Code.Length > 16) pt.Code = pt.Code.Substring (pt.Code.Length - 16, 16);
					// PadRight followed by keeping the last 10 characters left-aligns short
					// values. Longer ones lose leading characters: 6161443.919 (11 characters)
					// becomes "161443.919".
					string n = pt.N.ToString ("F3", nfo).PadRight (10, ' '); n = n.Substring (n.Length - 10, 10);
					string e = pt.E.ToString ("F3", nfo).PadRight (10, ' '); e = e.Substring (e.Length - 10, 10);
					string z = pt.Z.ToString ("F3", nfo).PadRight (10, ' '); z = z.Substring (z.Length - 10, 10);
					wtr.WriteLine ("08CO" + pt.Number.PadRight (4, ' ').Substring (0, 4) + n + e + z + pt.Code.PadRight (16, ' ').Substring (0, 16));
				}

				return true;
			}
			catch { return false; }
		}

		// Sokkia SDR-33 tiedosto
		private static bool Sokkia33Read (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Same scheme as Sokkia2xRead with 16-character fields: number 4–19, N 20–35, E 36–51,
			// Z 52–67 and code 68–83. A line needs at least 84 characters.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Mittapisterivi alkaa "08"-merkeillä
				// 1 - 2 08
				// 5 - 20 nimi
				// 21 - 36 n
				// 37 - 52 e
				// 53 - 68 z
				// 69 - 84 koodi

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						if (line.StartsWith ("08", StringComparison.InvariantCultureIgnoreCase))
						{
							pt.Number = line.Substring (4, 16).Trim ();
							pt.Code = line.Substring (68, 16).Trim ();
							pt.N = double.Parse (line.Substring (20, 16), nfo);
							pt.E = double.Parse (line.Substring (36, 16), nfo);
							pt.Z = double.Parse (line.Substring (52, 16), nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Same as Sokkia2xWrite with 16-character number and coordinate fields, which fit larger
		/// coordinates such as 6161443.919 without cutting.
		/// </summary>
		private static bool Sokkia33Write (MasterForm master, string filename, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;

				wtr.WriteLine ("00NMSDR33  mMies-SDR33  " + DateTime.Now.ToString ("dd-MM-yy hh:mm", DateTimeFormatInfo.InvariantInfo) + "  211111");
				wtr.WriteLine ("10NM" + Path.GetFileNameWithoutExtension (filename).PadRight (16, ' ').Substring (0, 16) + "121111");
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					if (pt.Number.Length > 16) pt.Number = pt.Number.Substring (pt.Number.Length - 16, 16);
					if (pt.Code.Length > 16) pt.Code = pt.Code.Substring (pt.Code.Length - 16, 16);
					string n = pt.N.ToString ("F3", nfo).PadRight (16, ' '); n = n.Substring (n.Length - 16, 16);
					string e = pt.E.ToString ("F3", nfo).PadRight (16, ' '); e = e.Substring (e.Length - 16, 16);
					string z = pt.Z.ToString ("F3", nfo).PadRight (16, ' '); z = z.Substring (z.Length - 16, 16);
					wtr.WriteLine ("08CO" + pt.Number.PadRight (16, ' ').Substring (0, 16) + n + e + z + pt.Code.PadRight (16, ' ').Substring (0, 16));
				}

				return true;
			}
			catch { return false; }
		}

		// Psion geodos tiedosto
		private static bool PsionRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Tab-separated. The first two fields lose two characters, the "P=" or "C=" label,
			// without checking what those characters are. Lines with fewer than five fields are
			// skipped, and a sixth field is ignored.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Sarakkeet erotettu sarkaimella (0x09)
				// Alla arvot ovat tässä järjestyksessä
				// P, C, N, E, Z
				// Kahdessa ensimmäisessä sarakkeessa etuliite: "P=", "C="

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));
					string line = rdr.ReadLine ();
					try
					{
						string[] vals = line.Split (new char[] { '\x09' });
						if (vals.Length >= 5)
						{
							pt.Number = vals[0].Substring (2).Trim ();
							pt.Code = vals[1].Substring (2).Trim ();
							pt.N = double.Parse (vals[2], nfo);
							pt.E = double.Parse (vals[3], nfo);
							pt.Z = double.Parse (vals[4], nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes the tab layout PsionRead expects, plus a constant "0" sixth column.
		/// </summary>
		private static bool PsionWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Sarakkeet erotettu sarkaimella (0x09)
				// Alla arvot ovat tässä järjestyksessä
				// P, C, N, E, Z, 0
				// Kahdessa ensimmäisessä sarakkeessa etuliite: "P=", "C="

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine ("P=" + pt.Number + "\x09" + "C=" + pt.Code + "\x09" + pt.N.ToString ("F3", nfo) + "\x09" + pt.E.ToString ("F3", nfo) + "\x09" + pt.Z.ToString ("F3", nfo) + "\x09" + "0");
				}

				return true;
			}
			catch { return false; }
		}

		// Comma separated values - file
		private static bool CsvRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Field order is number, code, N, E, Z. The invariant list separator is ',' and the
			// decimal point is '.', so the file reads the same on any machine locale.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;
				char separator = CultureInfo.InvariantCulture.TextInfo.ListSeparator[0];

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						string[] vals = line.Split (new char[] { separator });
						if (vals.Length >= 5)
						{
							pt.Number = vals[0].Trim ();
							pt.Code = vals[1].Trim ();
							pt.N = double.Parse (vals[2], nfo);
							pt.E = double.Parse (vals[3], nfo);
							pt.Z = double.Parse (vals[4], nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes the same five-column order CsvRead expects, with invariant separator and three
		/// decimals.
		/// </summary>
		private static bool CsvWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				// Arvot erotettu kulttuurista riippumattomalla listaerottimella
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;
				string separator = CultureInfo.InvariantCulture.TextInfo.ListSeparator;

				// Alla arvot ovat tässä järjestyksessä
				// P, C, N, E, Z
				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine (pt.Number + separator + pt.Code + separator + pt.N.ToString ("F3", nfo) + separator + pt.E.ToString ("F3", nfo) + separator + pt.Z.ToString ("F3", nfo));
				}

				return true;
			}
			catch { return false; }
		}

		// Excel comma separated values -file
		private static bool ExcelRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Separator and number format follow the current UI culture. Under a culture whose
			// separator is ';' and decimal mark is ',', a line
			// "P1;K;6161443,919;532369,163;119,600" parses. A file written under one UI culture
			// may not read under another.
			try
			{
				NumberFormatInfo nfo = CultureInfo.CurrentUICulture.NumberFormat;
				char separator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator[0];

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						string[] vals = line.Split (new char[] { separator });
						if (vals.Length >= 5)
						{
							pt.Number = vals[0].Trim ();
							pt.Code = vals[1].Trim ();
							pt.N = double.Parse (vals[2], nfo);
							pt.E = double.Parse (vals[3], nfo);
							pt.Z = double.Parse (vals[4], nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Mirrors ExcelRead, so it round-trips only when both run under the same UI culture.
		/// </summary>
		private static bool ExcelWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				// Arvot erotettu käyttöliittymän kulttuurin listaerottimella
				NumberFormatInfo nfo = CultureInfo.CurrentUICulture.NumberFormat;
				string separator = CultureInfo.CurrentUICulture.TextInfo.ListSeparator;

				// Alla arvot ovat tässä järjestyksessä
				// P, C, N, E, Z
				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine (pt.Number + separator + pt.Code + separator + pt.N.ToString ("F3", nfo) + separator + pt.E.ToString ("F3", nfo) + separator + pt.Z.ToString ("F3", nfo));
				}

				return true;
			}
			catch { return false; }
		}

		// 3D-Win/Nikon/GT tiedosto
		private static bool GtRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Fixed columns, 0-based: code 16–23, number 24–31, N 32–45, E 46–59 and Z 60–73. Any
			// line that fails to parse is tried as a continuation: if it starts with '!', the rest
			// of it is appended to the previous point's code with no separator.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Kiinteän leveyden kentät, koodin jatkorivejä edeltää "!"
				// pos 1
				// pos 2
				// pos 3 (Code)
				// pos 4 (Number)
				// pos 5 (N)
				// pos 6 (E)
				// pos 7 (Z)

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						pt.Number = line.Substring (24, 8).Trim ();
						pt.Code = line.Substring (16, 8).Trim ();
						pt.N = double.Parse (line.Substring (32, 14), nfo);
						pt.E = double.Parse (line.Substring (46, 14), nfo);
						pt.Z = double.Parse (line.Substring (60, 14), nfo);
						CheckNaN (ref pt);

						// Lisätään
						pts.Add (pt);
						pt = new Point ();
					}
					catch
					{
						// Yritetään koodin rivejä
						if (line.StartsWith ("!") && pts.Count != 0)
						{
							// Lisätään koodiin
							var npt = pts[pts.Count - 1];
							// Point is a struct and the List indexer returns a copy, so the
							// changed copy must be stored back or the appended code is lost.
							npt.Code = npt.Code + line.Substring (1);
							pts[pts.Count - 1] = npt;
						}
					}
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes two right-aligned zeros (16 characters), then the code padded left and cut to its
		/// first 8 characters, then the number right-aligned with its last 8 kept, then N, E and Z
		/// right-aligned in 14-character fields. An empty code is written as "0".
		/// </summary>
		private static bool GtWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Kiinteän leveyden kentät
				// pos 1
				// pos 2
				// pos 3 (Code)
				// pos 4 (Number)
				// pos 5 (N)
				// pos 6 (E)
				// pos 7 (Z)

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					pt.Number = pt.Number.PadLeft (8, ' '); pt.Number = pt.Number.Substring (pt.Number.Length - 8, 8);
					if (Utility.StringEmpty (pt.Code)) pt.Code = "0";
					pt.Code = pt.Code.PadLeft (8, ' ').Substring (0, 8);
					string n = pt.N.ToString ("F3", nfo).PadLeft (14, ' '); n = n.Substring (n.Length - 14, 14);
					string e = pt.E.ToString ("F3", nfo).PadLeft (14, ' '); e = e.Substring (n.Length - 14, 14);
					string z = pt.Z.ToString ("F3", nfo).PadLeft (14, ' '); z = z.Substring (n.Length - 14, 14);
					wtr.WriteLine ("       0       0" + pt.Code + pt.Number + n + e + z);
				}

				return true;
			}
			catch { return false; }
		}

		// Keypro/Sonera PIH tiedosto
		private static bool PihRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Splitting with an empty separator array splits on any whitespace and drops empty
			// entries. Field 2 is the code, field 3 the number, and fields 4–6 are N, E and Z. A
			// code containing spaces would shift the fields, and '!' continuation lines are
			// handled as in GtRead.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Välilyönnein erotetut kentät, koodin jatkorivejä edeltää "!"
				// pos 1
				// pos 2
				// pos 3 (Code)
				// pos 4 (Number)
				// pos 5 (N)
				// pos 6 (E)
				// pos 7 (Z)

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						string[] values = line.Split (new char[0], StringSplitOptions.RemoveEmptyEntries);
						pt.Number = values[3].Trim ();
						pt.Code = values[2].Trim ();
						pt.N = double.Parse (values[4], nfo);
						pt.E = double.Parse (values[5], nfo);
						pt.Z = double.Parse (values[6], nfo);
						CheckNaN (ref pt);

						// Lisätään
						pts.Add (pt);
						pt = new Point ();
					}
					catch
					{
						// Yritetään koodin rivejä
						if (line.StartsWith ("!") && pts.Count != 0)
						{
							// Lisätään koodiin
							var npt = pts[pts.Count - 1];
							npt.Code = npt.Code + line.Substring (1);
							// Writes the changed struct copy back into the list, as in GtRead.
							pts[pts.Count - 1] = npt;
						}
					}
				}

				return true;
			}
			catch { return false; }
		}
		private static bool PihWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Välilyönnein erotetut kentät
				// pos 1
				// pos 2
				// pos 3 (Code)
				// pos 4 (Number)
				// pos 5 (N)
				// pos 6 (E)
				// pos 7 (Z)

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					pt.Number = pt.Number.PadLeft (8, ' '); pt.Number = pt.Number.Substring (pt.Number.Length - 8, 8);
					// Spaces are removed so the code stays a single whitespace-separated field for
					// PihRead. A code that ends up empty is written as "0".
					pt.Code = pt.Code.Replace (" ", string.Empty); if (Utility.StringEmpty (pt.Code)) pt.Code = "0";
					pt.Code = pt.Code.PadLeft (8, ' ').Substring (0, 8);
					string n = pt.N.ToString ("F3", nfo).PadLeft (14, ' '); n = n.Substring (n.Length - 14, 14);
					string e = pt.E.ToString ("F3", nfo).PadLeft (14, ' '); e = e.Substring (n.Length - 14, 14);
					string z = pt.Z.ToString ("F3", nfo).PadLeft (14, ' '); z = z.Substring (n.Length - 14, 14);
					wtr.WriteLine ("       0        0 " + pt.Code + " " + pt.Number + " " + n + " " + e + " " + z + " ");
				}

				return true;
			}
			catch { return false; }
		}

		// Kof tiedosto
		private static bool KofRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Only lines starting " 05" are points. Using 0-based columns: number 4–13, code
			// 15–22, N 24–35, E 36–47 and Z 48–56, matching what KofWrite produces. Shorter lines
			// throw and are skipped.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Mittapiste alkaa " 05"-merkillä. 
				// " 05"
				// nimi, vasemmalle 10 merkkiä
				// " " (trimmauksen tarvetta)
				// koodi, vasemmalle 8 merkkiä
				// " " (trimmauksen tarvetta)
				// x, 12 merkkiä
				// y, 12 merkkiä
				// " "
				// z, 8 merkkiä

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						if (line.StartsWith (" 05", StringComparison.InvariantCultureIgnoreCase))
						{
							pt.Number = line.Substring (4, 10).Trim ();
							pt.Code = line.Substring (15, 8).Trim ();
							pt.N = double.Parse (line.Substring (24, 12), nfo);
							pt.E = double.Parse (line.Substring (36, 12), nfo);
							pt.Z = double.Parse (line.Substring (49, 8), nfo);
							CheckNaN (ref pt);

							// Lisätään
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Each record is " 05 ", a 10-character number, a space, an 8-character code, a space, N
		/// and E in 12 characters each, a space, and Z in 8 characters. That puts every field at
		/// the columns KofRead slices.
		/// </summary>
		private static bool KofWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));

					Point pt = points[i];
					// Short numbers are left-aligned by PadRight. Longer ones keep their last 10
					// characters.
					pt.Number = pt.Number.PadRight (10, ' '); pt.Number = pt.Number.Substring (pt.Number.Length - 10, 10);
					pt.Code = pt.Code.PadRight (8, ' ').Substring (0, 8);
					string n = pt.N.ToString ("F3", nfo).PadLeft (12, ' '); n = n.Substring (n.Length - 12, 12);
					string e = pt.E.ToString ("F3", nfo).PadLeft (12, ' '); e = e.Substring (e.Length - 12, 12);
					// Only 8 characters hold the elevation, so 119.600 fits but 12345.678 (9
					// characters) becomes "2345.678".
					string z = pt.Z.ToString ("F3", nfo).PadLeft (8, ' '); z = z.Substring (z.Length - 8, 8);
					wtr.WriteLine (" 05 " + pt.Number + " " + pt.Code + " " + n + e + " " + z);
				}

				return true;
			}
			catch { return false; }
		}

		// Topcon GTS-6 tiedosto
		private static bool Topcon6Read (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// The file is read as 51-character records, not lines, and reading stops when fewer
			// than 51 characters remain. Records not starting "_+" are skipped. There is no
			// per-record catch here, so one bad number ends the whole read with false.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Välimerkki: "_"
				// Kentän erotin: "+"
				// n, e, z millimetreinä
				// Esim: _+05.01    _ x-0000533.8+0000064.9_ y+0000475.01_33.18

				Point pt = new Point ();
				char[] tmp1 = new char[51];
				while (rdr.Read (tmp1, 0, 51) == 51)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = new string (tmp1);
					if (line.StartsWith ("_+"))
					{
						pt.Number = line.Substring (2, 10).Trim ();
						pt.Code = "";
						// Values are whole millimetres with a sign, at columns 15, 28 and 41 of
						// the writer's layout. "+000001234" becomes 1.234 m.
						pt.N = double.Parse (line.Substring (15, 10), nfo) / 1000;
						pt.E = double.Parse (line.Substring (28, 10), nfo) / 1000;
						pt.Z = double.Parse (line.Substring (41, 10), nfo) / 1000;
						CheckNaN (ref pt);
						pts.Add (pt);
						pt = new Point ();
					}
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Each point is one 51-character record with no line breaks: "_+", a 10-character number,
		/// then "_ x", "_ y" and "_ z", each followed by a sign and 9 millimetre digits. N goes in
		/// the x slot and E in the y slot, matching what Topcon6Read takes as N and E.
		/// </summary>
		private static bool Topcon6Write (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Välimerkki: "_"
				// Kentän erotin: "+"
				// n, e, z millimetreinä
				// Esim: _+05.01    _ x-0000533.8+0000064.9_ y+0000475.01_33.18

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					if (pt.Number.Length > 10) pt.Number = pt.Number.Substring (pt.Number.Length - 10, 10);
					pt.N *= 1000; pt.E *= 1000; pt.Z *= 1000;
					// Nine digits of millimetres keep values below 1000000 m whole; larger values
					// lose their leading digits.
					string n = Math.Abs (pt.N).ToString ("F0", nfo).PadLeft (9, '0'); n = n.Substring (n.Length - 9, 9);
					string e = Math.Abs (pt.E).ToString ("F0", nfo).PadLeft (9, '0'); e = e.Substring (e.Length - 9, 9);
					string z = Math.Abs (pt.Z).ToString ("F0", nfo).PadLeft (9, '0'); z = z.Substring (z.Length - 9, 9);
					wtr.Write ("_+" + pt.Number.PadRight (10, ' ').Substring (0, 10) + "_ x" + (pt.N < 0 ? "-" : "+") + n + "_ y" + (pt.E < 0 ? "-" : "+") + e + "_ z" + (pt.Z < 0 ? "-" : "+") + z);
				}
				// The closing "_" is one character, so Topcon6Read's 51-character read returns
				// less and its loop ends there.
				wtr.Write ("_");

				return true;
			}
			catch { return false; }
		}

		// Topcon GTS-7 tiedosto (GPT-7005)
		private static bool Topcon7Read (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Comma-separated with E before N: number, E, N, Z, code. Lines with fewer than five
			// fields are skipped.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Pilkuin erotettuina: nimi, e, n, z, koodi

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ();
					try
					{
						string[] values = line.Split (new char[] { ',' });
						if (values.Length >= 5)
						{
							pt.Number = values[0].Trim ();
							pt.Code = values[4].Trim ();
							pt.E = double.Parse (values[1], nfo);
							pt.N = double.Parse (values[2], nfo);
							pt.Z = double.Parse (values[3], nfo);
							CheckNaN (ref pt);
							pts.Add (pt);
							pt = new Point ();
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// The invariant list separator is ',', the same character Topcon7Read splits on, and the
		/// columns follow its E-before-N order.
		/// </summary>
		private static bool Topcon7Write (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;
				var separator = CultureInfo.InvariantCulture.TextInfo.ListSeparator;

				int length = points.Length;
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					wtr.WriteLine (pt.Number + separator + pt.E.ToString ("F3", nfo) + separator + pt.N.ToString ("F3", nfo) + separator + pt.Z.ToString ("F3", nfo) + separator + pt.Code);
				}

				return true;
			}
			catch { return false; }
		}

		// SBG Geo Professional tiedosto
		private static bool SBGGeoRead (MasterForm master, StreamReader rdr, List<Point> pts)
		{
			// Lines are trimmed, and only those beginning with "Point" are parsed, as a comma list
			// after that word. "PointList" also matches, but after removing "Point" it leaves
			// "List", a single field, and is skipped by the length check.
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				Point pt = new Point ();
				while (!rdr.EndOfStream)
				{
					master.Progress.Percent (Utility.Percent ((double)rdr.BaseStream.Position, rdr.BaseStream.Length));

					string line = rdr.ReadLine ().Trim ();
					try
					{
						if (line.StartsWith ("Point", StringComparison.InvariantCultureIgnoreCase))
						{
							line = line.Substring (5).Trim ();
							try
							{
								string[] values = line.Split (new char[] { ',' });
								if (values.Length >= 5)
								{
									// Drops the first and last character, which are the quotes
									// SBGGeoWrite puts around the number.
									pt.Number = values[0].Trim ().Substring (1, values[0].Length - 2);
									pt.N = double.Parse (values[1], nfo);
									pt.E = double.Parse (values[2], nfo);
									pt.Z = double.Parse (values[3], nfo);
									var code = values[4].Trim ();
									// A quoted code loses its quotes. An empty field, as written
									// for a point without a code, gives "".
									pt.Code = code.Length > 1 ? code.Substring (1, code.Length - 2) : "";
									CheckNaN (ref pt);
									pts.Add (pt);
									pt = new Point ();
								}
							}
							catch { }
						}
					}
					catch { }
				}

				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Writes a header block naming the application and whether it runs as a 64- or 32-bit
		/// process, taken from IntPtr.Size. It then writes a PointList block with one Point line
		/// per point.
		/// </summary>
		private static bool SBGGeoWrite (MasterForm master, StreamWriter wtr, Point[] points)
		{
			try
			{
				NumberFormatInfo nfo = CultureInfo.InvariantCulture.NumberFormat;

				// Past and current coordinate measurements:
				// Object "Point"
				// Identification, North, East, Elevation, "Code"

				// Header
				int length = points.Length;
				string program = Program.Name + " " + Program.Version + " " + (IntPtr.Size == 8 ? "64" : "32") + "-bittinen";
				wtr.WriteLine ("FileHeader \"SBG Object Text v2.01\",\"Coordinate Document\"");
				wtr.WriteLine ("begin");
				wtr.WriteLine ("  FileInfo \"Application\",\"" + program + "\"");
				wtr.WriteLine ("end");

				// Itse pisteet
				wtr.WriteLine ("PointList");
				wtr.WriteLine ("begin");
				for (int i = 0; i < length; ++i)
				{
					master.Progress.Percent (Utility.Percent (i, length));
					Point pt = points[i];
					var code = String.IsNullOrEmpty (pt.Code) ? "" : "\"" + pt.Code + "\"";
					// Each line ends with ",," so it has seven comma fields, more than the five
					// SBGGeoRead requires. The code is left bare when empty so the reader's quote
					// stripping gives "".
					wtr.WriteLine ("  Point \"" + pt.Number + "\"," + pt.N.ToString ("F3", nfo) + "," + pt.E.ToString ("F3", nfo) + "," + pt.Z.ToString ("F3", nfo) + ","+ code + ",,");
				}
				wtr.WriteLine ("end");

				return true;
			}
			catch { return false; }
		}
		#endregion
	}
}
