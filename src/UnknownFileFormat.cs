/*
 * Parses delimited or fixed-width point text into per-line coordinate values and stores the layout
 * as a compact settings string. The base class holds the shared layout: the N and E column
 * indexes, the decimal and column separators, and the fixed widths. It checks that layout with
 * IsValid and turns it into SplitSettings. TextToSeparatedValues splits each line into trimmed
 * fields with LineToSeparatedStrings, then reads numbers through the virtual
 * ReadValuesFromSeparatedStrings. The survey subclass adds optional Z, number and code columns and
 * can be rebuilt from its own settings string. The cloud subclass adds colour columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using System.IO;
using System.Windows.Forms;

using Microsoft.VisualBasic.FileIO;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;

using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.ISFacility;


namespace mm
{
    /// <summary>
    /// Column properties hold zero-based field indexes, and -1 means the column is not assigned.
    /// The separator enums default to Unknown, which IsValid rejects, so a new instance is invalid
    /// until the separators are set.
    /// </summary>
    class UnknownPointFormatSettings
    {
        /// <summary>
        /// The numeric values of both enums are written into settings strings and cast back when
        /// parsing, so changing a value changes the stored format.
        /// </summary>
        public enum DecimalSeparators
        {
            Unknown = 0,
            Dot = 1,
            Comma = 2
        }
        public enum ColumnSeparators
        {
            Unknown = 0,
            Comma = 1,
            Semicolon = 2,
            Empty = 3,
            Tab = 4,
            FixedWidth = 9
        }

        /// <summary>
        /// Upper bound on the number of fields that are checked or read, whatever the line holds.
        /// </summary>
        int _maxcolumns = 10;

        public int NColumn { get; set; } = -1;
        public int EColumn { get; set; } = -1;   
        public int ZColumn { get; set; } = -1;

        public UnknownPointFormatSettings()
        {
        }

        public int MaxColumns
        {
            get
            {
                if (ColumnSeparator == ColumnSeparators.FixedWidth)
                {
                    // A fixed-width layout without widths has no columns.
                    return FixedWidths == null ? 0 : Math.Min(_maxcolumns, FixedWidths.Length);
                }
                return _maxcolumns;
            }


        }

        public DecimalSeparators DecimalSeparator { get; set; }
        public ColumnSeparators ColumnSeparator { get; set; }

        public int[] FixedWidths { get; set; }

        #region public

        /// <summary>
        /// Fills usedcolumns with one flag per checked column, marking each claimed index, so
        /// subclasses can extend the same array to detect duplicates. The result is true only when
        /// the separators are known and compatible and the N and E columns are both in range and
        /// distinct.
        /// </summary>
        public virtual bool IsValid(out bool[] usedcolumns)
        {
            bool _valid = true;
            int n = MaxColumns;

            // A fixed-width layout needs between two and MaxColumns widths, each at least 1. For
            // example, 12 widths give n = 10 and fail, and [5, 10, 10] gives n = 3 and passes.
            if (ColumnSeparator == ColumnSeparators.FixedWidth)
            {
                int nfw = FixedWidths == null ? 0 : FixedWidths.Length;
                if (nfw < 2 || nfw > n)
                {
                    _valid = false;
                }
                if (nfw < n)
                {
                    n = nfw;
                }
                for (int i = 0; i < nfw; i++)
                {
                    if (FixedWidths[i] < 1)
                    {
                        _valid = false;
                    }
                }
            }   

            // Comma-separated columns cannot be paired with a comma decimal separator. So Comma
            // with Comma fails, while Semicolon with Comma passes.
            _valid = _valid && ColumnSeparator != ColumnSeparators.Unknown && DecimalSeparator != DecimalSeparators.Unknown &&
                (ColumnSeparator != ColumnSeparators.Comma || (ColumnSeparator == ColumnSeparators.Comma && DecimalSeparator != DecimalSeparators.Comma));

            usedcolumns = new bool[n];

            bool valid;
            // N is claimed first, so E fails if it names the same index, and so does any column a
            // subclass checks later.
            int c = NColumn;
            if ((valid = (c > -1 && c < n && !usedcolumns[c])))
            {
                usedcolumns[c] = true;
            }
            _valid = _valid && valid;

            c = EColumn;
            if ((valid = (c > -1 && c < n && !usedcolumns[c])))
            {
                usedcolumns[c] = true;
            }
            _valid = _valid && valid;

            return _valid;
        }

        /// <summary>
        /// Subclasses that can be stored override this, and null means no settings string.
        /// </summary>
        public virtual string GetSettingsValueString()
        {
            return null;
        }

        /// <summary>
        /// Maps the separator choice onto the three splitting modes that LineToSeparatedStrings
        /// recognises.
        /// </summary>
        public SplitSettings GetSplitSettings()
        {
            SplitSettings ss = new SplitSettings();
            ss.FixedWidthSplit = ColumnSeparator == ColumnSeparators.FixedWidth;
            ss.EmptySplit = false;
            ss.Split = new char[0];

            if (!ss.FixedWidthSplit)
            {
                if (ColumnSeparator == ColumnSeparators.Comma)
                {
                    ss.Split = new char[] { ',' };
                }
                else if (ColumnSeparator == ColumnSeparators.Semicolon)
                {
                    ss.Split = new char[] { ';' };
                }
                else if (ColumnSeparator == ColumnSeparators.Tab)
                {
                    ss.Split = new char[] { '\t' };
                }
                else
                {
                    // Both Empty and Unknown column separators fall through here. They split on an
                    // empty character array, which String.Split treats as splitting on whitespace.
                    ss.EmptySplit = true;
                }
            }
            // A fresh NumberFormatInfo is used so parsing follows the chosen decimal separator and
            // not the current culture.
            ss.NumFormat = new System.Globalization.NumberFormatInfo();
            ss.NumFormat.NumberDecimalSeparator = DecimalSeparator == DecimalSeparators.Comma ? "," : ".";
            ss.NumFormat.NumberGroupSeparator = "";
            return ss;
        }

        /// <summary>
        /// Returns user-facing labels for the separator choices, with a fallback label for Unknown.
        /// </summary>
        public static string SeparatorString(DecimalSeparators separator)
        {
            if (separator == DecimalSeparators.Dot)
            {
                return "Piste";
            }
            else if (separator == DecimalSeparators.Comma)
            {
                return "Pilkku";
            }
            return "Tuntematon";
        }

        public static string SeparatorString(ColumnSeparators separator)
        {
            if (separator == ColumnSeparators.Comma)
            {
                // A comma used as a column separator gets the same label as a decimal comma.
                return SeparatorString(DecimalSeparators.Comma);
            }
            else if (separator == ColumnSeparators.Semicolon)
            {
                return "Puolipiste";
            }
            else if (separator == ColumnSeparators.Empty)
            {
                return "Väli";
            }
            else if (separator == ColumnSeparators.Tab)
            {
                return "Sarkain";
            }
            else if (separator == ColumnSeparators.FixedWidth)
            {
                return "Sarakeleveydet";
            }
            return "Tuntematon";
        }

        /// <summary>
        /// Returns exactly count entries when count is positive. Extra lines are ignored, and
        /// missing lines are padded with default LineValues whose ok flags are false and whose Line
        /// is null. With count zero or less, the first line is still added, so one entry comes
        /// back. A null text returns null.
        /// </summary>
        public List<LineValues> TextToSeparatedValues(string txt, int count)
        {
            if (txt == null)
            {
                return null;
            }

            SplitSettings ss = GetSplitSettings();

            List<LineValues> lvs = new List<LineValues>();
            string[] lines = txt.Split(new char[] { '\n' });
            foreach (string line in lines)
            {
                LineValues lv = LineToSeparatedValues(line, ss);
                lvs.Add(lv);
                if (lvs.Count >= count)
                {
                    break;
                }
            }
            while (lvs.Count < count)
            {
                lvs.Add(new LineValues());
            }
            return lvs;
        }

        /// <summary>
        /// Keeps the split fields in Line so callers can show the raw columns next to the parsed
        /// numbers.
        /// </summary>
        public LineValues LineToSeparatedValues(string line, SplitSettings splitsettings)
        {
            string[] ls = LineToSeparatedStrings(line, splitsettings, FixedWidths);
            LineValues lv = ReadValuesFromSeparatedStrings(ls, splitsettings.NumFormat);
            lv.Line = ls;
            return lv;
        }

        #endregion
        #region local
        /// <summary>
        /// Holds either fixed-width splitting, whitespace splitting (EmptySplit), or splitting on
        /// the first character of Split. It also carries the number format for the decimal
        /// separator.
        /// </summary>
        internal class SplitSettings
        {
            public SplitSettings()
            {

            }

            public bool FixedWidthSplit { get; set; }
            public bool EmptySplit { get; set; }
            public char[] Split { get; set; }
            public NumberFormatInfo NumFormat { get; set; }
        }


        /// <summary>
        /// Returns trimmed fields for one line. Any exception, for example a malformed quoted field
        /// from TextFieldParser, yields an empty array, so every value on that line reads as
        /// missing.
        /// </summary>
        private string[] LineToSeparatedStrings(string line, SplitSettings splitsettings, int[] fixedwidths)
        {
            string[] result = null;
            try
            {
                if (splitsettings.FixedWidthSplit)
                {
                    List<string> sls = new List<string>();
                    if (fixedwidths != null)
                    {
                        int start = 0;
                        // Each width takes up to that many characters from the current position.
                        // For "ABCDEFG" with widths [3, 3, 3] this gives "ABC", "DEF", "G". For
                        // "AB" with widths [3, 3] it gives "AB" and then an empty string.
                        foreach (int len in fixedwidths)
                        {
                            int l = Math.Min(line.Length - start, len);

                            sls.Add(line.Substring(start, l));
                            start += l;
                            if (line.Length < start)
                            {
                                break;
                            }
                        }
                    }
                    result = sls.ToArray();
                }
                else if (splitsettings.EmptySplit)
                {
                    // Whitespace runs are collapsed because empty entries are removed.
                    result = splitsettings.EmptySplit ?
                        line.Split(splitsettings.Split, StringSplitOptions.RemoveEmptyEntries) :
                        line.Split(splitsettings.Split);

                    for (int i = 0; i < result.Length; i++)
                    {
                        string x = result[i];
                        // A field wrapped in double quotes loses the outer quotes. A lone quote
                        // character is left as it is.
                        if (x.Length > 1 && x.StartsWith("\"") && x.EndsWith("\""))
                        {
                            result[i] = x.Substring(1, x.Length - 2);
                        }
                    }
                }
                else
                {
                    // TextFieldParser honours quoted fields, so "a,b",2 with a comma delimiter
                    // becomes the two fields a,b and 2.
                    List<string> rs = new List<string>();
                    StringReader reader = new StringReader(line);
                    using (TextFieldParser fieldParser = new TextFieldParser(reader))
                    {
                        fieldParser.TextFieldType = FieldType.Delimited;
                        fieldParser.SetDelimiters(new string[] { splitsettings.Split[0].ToString()});
                        fieldParser.HasFieldsEnclosedInQuotes = true;
                        while (!fieldParser.EndOfData)
                        {
                            string[] parts = fieldParser.ReadFields();
                            foreach (string x in parts)
                            {
                                rs.Add(x.ToString());
                            }
                        }
                    }
                    result = rs.ToArray();
                }

                // Every mode trims its fields here, so padding in fixed-width columns and spaces
                // around delimiters do not reach number parsing.
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = result[i].Trim();
                }

            }
            catch
            {
                result = new string[0];
            }

            return result;
        }

        /// <summary>
        /// Reads N and E from their columns. A column that is unassigned, beyond lastcolumn, or not
        /// a number leaves its ok flag false and its value at the default 0.
        /// </summary>
        protected virtual LineValues ReadValuesFromSeparatedStrings(string[] line, NumberFormatInfo numformat)
        {
            LineValues lv;
            lv = new LineValues();

            // Limits reads to both the column cap and the actual field count. For example, with 3
            // fields and NColumn = 4, lastcolumn is 2 and Nok is false.
            int lastcolumn = Math.Min(MaxColumns - 1, line.Length - 1);
            double n;

            int c;
            if ((c = NColumn) != -1)
            {
                n = double.NaN;
                lv.Nok = c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out n);
                if (lv.Nok)
                {
                    lv.N = n;
                }
            }
            if ((c = EColumn) != -1)
            {
                n = double.NaN;
                lv.Eok = c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out n);
                if (lv.Eok)
                {
                    lv.E = n;
                }
            }
            return lv;
        }

        /// <summary>
        /// Parsed result for one line. Each value has a matching ok flag, and callers check the
        /// flag before using the value.
        /// </summary>
        internal struct LineValues
        {
            public string[] Line;

            public double N;
            public double E;
            public double Z;

            public bool Nok;
            public bool Eok;
            public bool Zok;

            public string Number;
            public string Code;
            public bool Numberok;

            /// <summary>
            /// Colour channels come either as 0–255 bytes or as 0–1 fractions, each with its own ok
            /// flag.
            /// </summary>
            public byte R256;
            public byte G256;
            public byte B256;
            public double R1;
            public double G1;
            public double B1;
            public int RGB;

            public bool R256ok;
            public bool G256ok;
            public bool B256ok;
            public bool R1ok;
            public bool G1ok;
            public bool B1ok;
            public bool RGBok;
        }

        #endregion
    }

    /// <summary>
    /// Survey layout with a point number and a code. N and E are required, while Z, number and code
    /// are optional.
    /// </summary>
    class UnknownSurveyPointFormatSettings : UnknownPointFormatSettings
    {
        public int NumberColumn { get; set; } = -1;
        public int CodeColumn { get; set; } = -1;

        /// <summary>
        /// Passing true gives a ready-made whitespace layout of number, code, N, E, Z. Passing
        /// false leaves every column at -1 and both separators Unknown, to be filled from a
        /// settings string.
        /// </summary>
        public UnknownSurveyPointFormatSettings(bool valid)
        {
            if (valid)
            {
                NumberColumn = 0;
                CodeColumn = 1;

                NColumn = 2;
                EColumn = 3;
                ZColumn = 4;
                
                ColumnSeparator = ColumnSeparators.Empty;
                DecimalSeparator = DecimalSeparators.Dot;
                FixedWidths = new int[0];
            }
        }
        #region public

        /// <summary>
        /// Parses "version,N,E,Z,Number,Code,decimal,column,0[,width…]". For example,
        /// "1,2,3,4,0,1,1,3,0" gives N = 2, E = 3, Z = 4, number 0, code 1, a dot decimal and a
        /// whitespace column separator. The final IsValid call decides the result, and settings is
        /// null whenever it returns false.
        /// </summary>
        public static bool TryGetUnknownSurveyPointFormatSettings(string settingsvaluestring, out UnknownSurveyPointFormatSettings settings, out bool versionvalid)
        {
            versionvalid = true;

            UnknownSurveyPointFormatSettings s = null;
            bool valid = false;
            if (!string.IsNullOrEmpty(settingsvaluestring))
            {
                var splits = settingsvaluestring.Split(new char[] { ',' });
                int count = splits.Length;

                int intvalue = 0;
                valid = count > 0 && Int32.TryParse(splits[0], out intvalue);
                if (valid)
                {
                    int version = intvalue;
                    // A version newer than CurrentVersion is reported separately through
                    // versionvalid = false, so callers can tell it apart from a malformed string.
                    if (version > CurrentVersion)
                    {
                        valid = false;
                        versionvalid = false;
                    }
                    if (valid)
                    {
                        s = new UnknownSurveyPointFormatSettings(false);

                        // A version-1 string with fewer than nine fields creates no columns, so the
                        // IsValid check at the end rejects it.
                        if (version == 1 && count > 8)
                        {
                            // A negative index is parsed but not stored, so that column keeps its
                            // default of -1. Any unparsable field makes the whole string invalid.
                            valid = valid && Int32.TryParse(splits[1], out intvalue);
                            if (valid && intvalue > -1)
                            {
                                s.NColumn = intvalue;
                            }
                            valid = valid && Int32.TryParse(splits[2], out intvalue);
                            if (valid && intvalue > -1)
                            {
                                s.EColumn = intvalue;
                            }
                            valid = valid && Int32.TryParse(splits[3], out intvalue);
                            if (valid && intvalue > -1)
                            {
                                s.ZColumn = intvalue;
                            }                           
                            valid = valid && Int32.TryParse(splits[4], out intvalue);
                            if (valid && intvalue > -1)
                            {
                                s.NumberColumn = intvalue;
                            }
                            valid = valid && Int32.TryParse(splits[5], out intvalue);
                            if (valid && intvalue > -1)
                            {
                                s.CodeColumn = intvalue;
                            }                            
                            valid = valid && Int32.TryParse(splits[6], out intvalue);
                            // Zero or negative separator codes leave the separator at Unknown,
                            // which the final IsValid check rejects.
                            if (valid && intvalue > 0)
                            {
                                s.DecimalSeparator = (DecimalSeparators)intvalue;
                            }
                            valid = valid && Int32.TryParse(splits[7], out intvalue);
                            if (valid && intvalue > 0)
                            {
                                s.ColumnSeparator = (ColumnSeparators)intvalue;
                            }
                            // The ninth field must be an integer, but its value is not used. Any
                            // fields after it are the fixed widths.
                            valid = valid && Int32.TryParse(splits[8], out intvalue);
                            if (valid && count > 9)
                            {
                                bool intsok = true;
                                List<int> ints = new List<int>();
                                // Every width must be a positive integer. One bad width rejects
                                // the string and clears FixedWidths.
                                for (int i = 9; i < count; i++)
                                {
                                    intsok = intsok && Int32.TryParse(splits[i], out intvalue);
                                    if (intsok && intvalue > 0)
                                    {
                                        ints.Add(intvalue);
                                    }
                                    else
                                    {
                                        intsok = false;
                                        break;
                                    }
                                }
                                if (intsok)
                                {
                                    s.FixedWidths = ints.ToArray();
                                }
                                else
                                {
                                    valid = false;
                                    s.FixedWidths = null;
                                }
                            }
                        }
                    }
                }
                else
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }

            bool[] _b;
            // IsValid runs last so the parsed columns and separators are checked together, which
            // also catches duplicate column indexes.
            valid = valid && s != null && s.IsValid(out _b);
            settings = valid ? s : null;
            return valid;
        }
       
        public static int CurrentVersion
        {
            get
            {
                return 1;
            }
        }


        /// <summary>
        /// Extends the base check with Z, number and code, in that order. Each of these may be -1
        /// or outside the checked range, but if one is inside the range it must not reuse an index
        /// already claimed. For example, N = 2, E = 3, Z = 3 fails.
        /// </summary>
        override public bool IsValid(out bool[] usedcolumns)
        {
            bool __valid = base.IsValid(out usedcolumns);
            int n = usedcolumns.Length;

            bool valid;
            int c = ZColumn;
            if ((valid = (c > -1 && c < n && !usedcolumns[c])))
            {
                usedcolumns[c] = true;
            }
            __valid = __valid && (valid || c < 0 || c >= n);

            c = NumberColumn;
            if ((valid = (c > -1 && c < n && !usedcolumns[c])))
            {
                usedcolumns[c] = true;
            }
            __valid = __valid && (valid || c < 0 || c >= n);

            c = CodeColumn;
            if ((valid = (c > -1 && c < n && !usedcolumns[c])))
            {
                usedcolumns[c] = true;
            }
            __valid = __valid && (valid || c < 0 || c >= n);

            return __valid;
        }

        /// <summary>
        /// Writes fields in the order TryGetUnknownSurveyPointFormatSettings reads them, and
        /// returns null for an invalid layout so no unreadable string is stored.
        /// </summary>
        override public string GetSettingsValueString()
        {
            bool[] _b;
            if (!IsValid(out _b))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(CurrentVersion.ToString());
            sb.Append(",");
            sb.Append(NColumn.ToString());
            sb.Append(",");
            sb.Append(EColumn.ToString());
            sb.Append(",");
            sb.Append(ZColumn.ToString());
            sb.Append(",");
            sb.Append(NumberColumn.ToString());
            sb.Append(",");
            sb.Append(CodeColumn.ToString());
            sb.Append(",");
            sb.Append(((int)DecimalSeparator).ToString());
            sb.Append(",");
            sb.Append(((int)ColumnSeparator).ToString());
            // The constant 0 fills the ninth field that the parser requires before the widths.
            sb.Append(",0");
            if (FixedWidths != null)
            {
                for (int i = 0; i < FixedWidths.Length; i++)
                {
                    sb.Append(",");
                    sb.Append(FixedWidths[i].ToString());
                }
            }
            return sb.ToString();
        }
        #endregion
        #region local

        /// <summary>
        /// Adds Z, number and code to the base N and E reading.
        /// </summary>
        protected override LineValues ReadValuesFromSeparatedStrings(string[] line, NumberFormatInfo numformat)
        {
            LineValues lv = base.ReadValuesFromSeparatedStrings(line, numformat);

            int lastcolumn = Math.Min(MaxColumns - 1, line.Length - 1);
            int c; 
            double n;

            c = ZColumn;
            n = double.NaN;
            // Zok is true when Z is unassigned or lies past the column cap. It is false when the
            // column is within the cap but missing from the line or not a number.
            lv.Zok = c < 0 || (c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out n)) || c > (MaxColumns - 1);
            // Z stays NaN when the column was not read, and becomes 0 when parsing was attempted
            // and failed.
            lv.Z = n;

            c = NumberColumn;
            // A missing number column or field gives an empty number string.
            string _number = c == -1 || lastcolumn < c ? "" : line[c];
            // A number that PointData.NumberValid rejects is stored as
            // PointData.NumberModifyValid's result, and Numberok is then set to true in every
            // case.
            lv.Numberok = PointData.NumberValid(_number);
            lv.Number = lv.Numberok ? _number : PointData.NumberModifyValid(_number);
            lv.Numberok = true;

            c = CodeColumn;
            // A missing code column or field gives an empty code.
            string _code = c == -1 || lastcolumn < c ? "" : line[c];
            _code.Trim();
            lv.Code = _code;

            return lv;

        }

        #endregion
    }

    /// <summary>
    /// Point-cloud layout with coordinate columns and optional colour columns. It inherits the base
    /// IsValid, so only N and E are checked there.
    /// </summary>
    class UnknownCloudPointFormatSettings : UnknownPointFormatSettings
    {
        public int R256Column { get; set; } = -1;
        public int G256Column { get; set; } = -1;
        public int B256Column { get; set; } = -1;
        public int R1Column { get; set; } = -1;
        public int G1Column { get; set; } = -1;
        public int B1Column { get; set; } = -1;

        /// <summary>
        /// Passing true gives a whitespace layout of N, E, Z followed by 0–255 red, green and blue
        /// columns.
        /// </summary>
        public UnknownCloudPointFormatSettings(bool valid)
        {
            if (valid)
            {
                NColumn = 0;
                EColumn = 1;
                ZColumn = 2;

                R256Column = 3; 
                G256Column = 4;
                B256Column = 5;

                ColumnSeparator = ColumnSeparators.Empty;
                DecimalSeparator = DecimalSeparators.Dot;
                FixedWidths = new int[0];
            }
        }
        #region public

        /// <summary>
        /// Always returns false, with null settings and a null message.
        /// </summary>
        public static bool TryGetUnknownCloudPointFormatSettings(string settingsvaluestring, out UnknownCloudPointFormatSettings settings, out string msg)
        {
            settings = null;
            msg = null;
            return false;
        }

        public static int CurrentVersion
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Field order is version, N, E, Z, the three 0–255 colour columns, the three 0–1 colour
        /// columns, then the decimal and column separators and any widths. Unlike the survey
        /// string, it has no placeholder field before the widths.
        /// </summary>
        override public string GetSettingsValueString()
        {
            bool[] _b;
            if (!IsValid(out _b))
            {
                return null;
            }
            
            StringBuilder sb = new StringBuilder();
            sb.Append(CurrentVersion.ToString());
            sb.Append(",");
            sb.Append(NColumn.ToString());
            sb.Append(",");
            sb.Append(EColumn.ToString());
            sb.Append(",");
            sb.Append(ZColumn.ToString());
            sb.Append(",");
            sb.Append(R256Column.ToString());
            sb.Append(",");
            sb.Append(G256Column.ToString());
            sb.Append(",");
            sb.Append(B256Column.ToString());
            sb.Append(",");
            sb.Append(R1Column.ToString());
            sb.Append(",");
            sb.Append(G1Column.ToString());
            sb.Append(",");
            sb.Append(B1Column.ToString());
            sb.Append(",");
            sb.Append(((int)DecimalSeparator).ToString());
            sb.Append(",");
            sb.Append(((int)ColumnSeparator).ToString());
            if (FixedWidths != null)
            {
                for (int i = 0; i < FixedWidths.Length; i++)
                {
                    sb.Append(",");
                    sb.Append(FixedWidths[i].ToString());
                }
            }
            return sb.ToString();
        }
        #endregion
        #region local
        /// <summary>
        /// Reads Z the same way the base class reads N and E, then each colour channel with a
        /// mid-range fallback.
        /// </summary>
        protected override LineValues ReadValuesFromSeparatedStrings(string[] line, NumberFormatInfo numformat)
        {
            LineValues lv = base.ReadValuesFromSeparatedStrings(line, numformat);
            int lastcolumn = Math.Min(MaxColumns - 1, line.Length - 1);

            int c;

            if ((c = ZColumn) != -1)
            {
                double _z = double.NaN;
                lv.Zok = c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out _z);
                if (lv.Zok)
                {
                    lv.Z = _z;
                }
            }
            
            byte _b;

            c = R256Column;
            // Byte columns use Byte.TryParse without the chosen number format. Anything outside
            // 0–255, such as "256", falls back to 127 with the ok flag false.
            _b = 127;
            lv.R256ok = c > -1 && c <= lastcolumn && Byte.TryParse(line[c], out _b);
            lv.R256 = lv.R256ok ? _b : (byte)127;

            c = G256Column;
            _b = 127;
            lv.G256ok = c > -1 && c <= lastcolumn && Byte.TryParse(line[c], out _b);
            lv.G256 = lv.G256ok ? _b : (byte)127;

            c = B256Column;
            _b = 127;
            lv.B256ok = c > -1 && c <= lastcolumn && Byte.TryParse(line[c], out _b);
            lv.B256 = lv.B256ok ? _b : (byte)127;

            double __d; 

            c = R1Column;
            __d = 0.5;
            // A fractional channel must parse and lie within 0 to 1, otherwise it falls back to
            // 0.5. For example, "1.2" gives 0.5 and R1ok false.
            lv.R1ok = c > -1 && c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out __d) && __d >= 0 && __d <= 1;
            lv.R1 = lv.R1ok ? __d : 0.5;

            c = G1Column;
            __d = 0.5;
            lv.G1ok = c > -1 && c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out __d) && __d >= 0 && __d <= 1;
            lv.G1 = lv.G1ok ? __d : 0.5;

            c = B1Column;
            __d = 0.5;
            lv.B1ok = c > -1 && c <= lastcolumn && Double.TryParse(line[c], NumberStyles.Number, numformat, out __d) && __d >= 0 && __d <= 1;
            lv.B1 = lv.B1ok ? __d : 0.5;

            return lv;
        }
        #endregion
    }

}
