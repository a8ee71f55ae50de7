// Stand-in for the Xbim IFC library: the reader of ISO 10303-21 (STEP physical file) text.
namespace Xbim.IO
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Reads the header records and the DATA sections of STEP physical file text into a model.
    /// Complex entity instances (#1=(A()B());) and binary values are not read.
    /// </summary>
    internal class StepReader
    {
        private readonly string text;
        private int pos;

        private StepReader(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Reads the text into the model; throws FormatException where the text breaks the format.
        /// </summary>
        public static void Read(string text, StepModel model)
        {
            StepReader reader = new StepReader(text);
            reader.Expect("ISO-10303-21");
            reader.Expect(';');
            reader.Expect("HEADER");
            reader.Expect(';');
            while (!reader.NextIs("ENDSEC"))
            {
                model.Header.Add(reader.Record(0));
                reader.Expect(';');
            }
            reader.Expect(';');
            while (reader.NextIs("DATA"))
            {
                // A DATA section of the second edition may carry its own parameters.
                if (reader.Peek() == '(')
                {
                    reader.Value();
                }
                reader.Expect(';');
                while (!reader.NextIs("ENDSEC"))
                {
                    reader.Expect('#');
                    int id = (int)reader.Integer();
                    reader.Expect('=');
                    if (reader.Peek() == '(')
                    {
                        // This stub ends the read with a FormatException at a complex entity
                        // instance, although ISO 10303-21 allows such instances in a DATA section.
                        throw reader.Error("complex entity instance #" + id);
                    }
                    model.Add(reader.Record(id));
                    reader.Expect(';');
                }
                reader.Expect(';');
            }
            reader.Expect("END-ISO-10303-21");
        }

        private FormatException Error(string what)
        {
            int line = 1;
            for (int i = 0; i < pos && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                }
            }
            return new FormatException("STEP file, line " + line + ": " + what);
        }

        /// <summary>
        /// The next character after white space and comments; '\0' at the end.
        /// </summary>
        private char Peek()
        {
            while (pos < text.Length)
            {
                if (char.IsWhiteSpace(text[pos]))
                {
                    pos++;
                }
                else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '*')
                {
                    int end = text.IndexOf("*/", pos + 2, StringComparison.Ordinal);
                    if (end < 0)
                    {
                        throw Error("unclosed comment");
                    }
                    pos = end + 2;
                }
                else
                {
                    return text[pos];
                }
            }
            return '\0';
        }

        private void Expect(char c)
        {
            if (Peek() != c)
            {
                throw Error("'" + c + "' expected");
            }
            pos++;
        }

        private void Expect(string keyword)
        {
            if (!NextIs(keyword))
            {
                throw Error(keyword + " expected");
            }
        }

        /// <summary>
        /// Reads the keyword when it comes next; otherwise reads nothing.
        /// </summary>
        private bool NextIs(string keyword)
        {
            int start = pos;
            if (Keyword() == keyword)
            {
                return true;
            }
            pos = start;
            return false;
        }

        /// <summary>
        /// A keyword (an entity or type name), in upper case; "" when none comes next.
        /// </summary>
        private string Keyword()
        {
            Peek();
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '-'))
            {
                pos++;
            }
            return text.Substring(start, pos - start).ToUpperInvariant();
        }

        private StepInstance Record(int id)
        {
            string type = Keyword();
            if (type.Length == 0)
            {
                throw Error("entity name expected");
            }
            Expect('(');
            return new StepInstance(id, type, Items());
        }

        /// <summary>
        /// The values of a list up to its closing bracket (the opening one read already).
        /// </summary>
        private List<object> Items()
        {
            List<object> items = new List<object>();
            if (Peek() == ')')
            {
                pos++;
                return items;
            }
            while (true)
            {
                items.Add(Value());
                char c = Peek();
                pos++;
                if (c == ')')
                {
                    return items;
                }
                if (c != ',')
                {
                    throw Error("',' or ')' expected");
                }
            }
        }

        private object Value()
        {
            char c = Peek();
            switch (c)
            {
                case '$':
                    pos++;
                    return null;
                case '*':
                    pos++;
                    return StepDerived.Value;
                case '#':
                    pos++;
                    return new StepReference((int)Integer());
                case '.':
                    int end = text.IndexOf('.', pos + 1);
                    if (end < 0)
                    {
                        throw Error("unclosed enumeration");
                    }
                    string name = text.Substring(pos + 1, end - pos - 1);
                    pos = end + 1;
                    return new StepEnum(name);
                case '\'':
                    return String();
                case '(':
                    pos++;
                    return Items();
            }
            if (char.IsDigit(c) || c == '-' || c == '+')
            {
                return Number();
            }
            if (char.IsLetter(c))
            {
                string type = Keyword();
                Expect('(');
                List<object> items = Items();
                if (items.Count != 1)
                {
                    throw Error("one value expected in " + type);
                }
                return new StepTyped(type, items[0]);
            }
            throw Error("value expected");
        }

        private long Integer()
        {
            Peek();
            int start = pos;
            while (pos < text.Length && char.IsDigit(text[pos]))
            {
                pos++;
            }
            if (pos == start)
            {
                throw Error("number expected");
            }
            return long.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An integer (long) or, with a decimal point or exponent, a real (double).
        /// </summary>
        private object Number()
        {
            int start = pos;
            bool real = false;
            if (text[pos] == '-' || text[pos] == '+')
            {
                pos++;
            }
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '.' || c == 'E' || c == 'e')
                {
                    real = true;
                }
                else if (!(char.IsDigit(c) || ((c == '-' || c == '+') && (text[pos - 1] == 'E' || text[pos - 1] == 'e'))))
                {
                    break;
                }
                pos++;
            }
            string number = text.Substring(start, pos - start);
            if (real)
            {
                return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return long.Parse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A quoted string, its '' and control directives (\\, \S\, \X\, \X2\, \X4\) decoded.
        /// Line breaks inside the quotes are no part of the string; a backslash that starts no
        /// directive is kept as it is.
        /// </summary>
        private string String()
        {
            StringBuilder value = new StringBuilder();
            pos++;
            while (true)
            {
                if (pos >= text.Length)
                {
                    throw Error("unclosed string");
                }
                char c = text[pos++];
                if (c == '\'')
                {
                    if (pos < text.Length && text[pos] == '\'')
                    {
                        value.Append('\'');
                        pos++;
                        continue;
                    }
                    return value.ToString();
                }
                if (c == '\r' || c == '\n')
                {
                    continue;
                }
                if (c == '\\')
                {
                    if (Directive("\\"))
                    {
                        value.Append('\\');
                        continue;
                    }
                    if (Directive("S\\") && pos < text.Length)
                    {
                        value.Append((char)(text[pos++] + 128));
                        continue;
                    }
                    if (Directive("X\\") && pos + 2 <= text.Length)
                    {
                        value.Append((char)Convert.ToInt32(text.Substring(pos, 2), 16));
                        pos += 2;
                        continue;
                    }
                    if (Directive("X2\\") || Directive("X4\\"))
                    {
                        int width = text[pos - 2] == '2' ? 4 : 8;
                        while (pos + width <= text.Length && text[pos] != '\\')
                        {
                            int code = Convert.ToInt32(text.Substring(pos, width), 16);
                            value.Append(width == 4 ? ((char)code).ToString() : char.ConvertFromUtf32(code));
                            pos += width;
                        }
                        Directive("\\X0\\");
                        continue;
                    }
                    // A code page directive such as \PA\ is skipped with its letter and has no
                    // effect, so a later \S\ always adds 128 and gives the ISO 8859-1 character.
                    // Under ISO 10303-21, a page directive selects which ISO 8859 part \S\ draws
                    // from.
                    if (pos + 2 < text.Length && text[pos] == 'P' && text[pos + 2] == '\\')
                    {
                        pos += 3;
                        continue;
                    }
                }
                value.Append(c);
            }
        }

        /// <summary>
        /// Reads the directive text when it comes next.
        /// </summary>
        private bool Directive(string directive)
        {
            if (string.CompareOrdinal(text, pos, directive, 0, directive.Length) == 0)
            {
                pos += directive.Length;
                return true;
            }
            return false;
        }
    }
}
