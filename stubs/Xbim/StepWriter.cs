// Stand-in for the Xbim IFC library: the writer of ISO 10303-21 (STEP physical file) text.
namespace Xbim.IO
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Writes a model as STEP physical file text: the header records, then one DATA section with
    /// the instances in the order of their numbers. The text is plain ASCII; other characters are
    /// written as \X2\ directives.
    /// </summary>
    internal static class StepWriter
    {
        public static string Write(StepModel model)
        {
            StringBuilder text = new StringBuilder();
            text.Append("ISO-10303-21;\r\nHEADER;\r\n");
            foreach (StepInstance record in model.Header)
            {
                Record(text, record);
                text.Append(";\r\n");
            }
            text.Append("ENDSEC;\r\nDATA;\r\n");
            foreach (StepInstance instance in model.Instances)
            {
                text.Append('#').Append(instance.Id).Append('=');
                Record(text, instance);
                text.Append(";\r\n");
            }
            text.Append("ENDSEC;\r\nEND-ISO-10303-21;\r\n");
            return text.ToString();
        }

        private static void Record(StringBuilder text, StepInstance record)
        {
            text.Append(record.Type);
            List(text, record.Attributes);
        }

        private static void List(StringBuilder text, IEnumerable values)
        {
            text.Append('(');
            bool first = true;
            foreach (object value in values)
            {
                if (!first)
                {
                    text.Append(',');
                }
                Value(text, value);
                first = false;
            }
            text.Append(')');
        }

        private static void Value(StringBuilder text, object value)
        {
            switch (value)
            {
                case null:
                    text.Append('$');
                    break;
                case StepDerived _:
                    text.Append('*');
                    break;
                case string s:
                    String(text, s);
                    break;
                case bool b:
                    text.Append(b ? ".T." : ".F.");
                    break;
                case int _:
                case long _:
                    text.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
                    break;
                case double d:
                    Real(text, d);
                    break;
                case StepEnum e:
                    text.Append('.').Append(e.Name).Append('.');
                    break;
                case StepReference r:
                    text.Append('#').Append(r.Id);
                    break;
                case StepTyped t:
                    text.Append(t.Type).Append('(');
                    Value(text, t.Value);
                    text.Append(')');
                    break;
                case IEnumerable list:
                    List(text, list);
                    break;
                default:
                    throw new ArgumentException("No STEP value: " + value.GetType().Name);
            }
        }

        /// <summary>
        /// A real always has a decimal point: 2 is written 2., 1E-05 is written 1.E-05.
        /// </summary>
        private static void Real(StringBuilder text, double value)
        {
            string number = value.ToString("R", CultureInfo.InvariantCulture);
            if (number.IndexOf('.') < 0)
            {
                int exponent = number.IndexOf('E');
                number = exponent < 0 ? number + "." : number.Insert(exponent, ".");
            }
            text.Append(number);
        }

        private static void String(StringBuilder text, string value)
        {
            text.Append('\'');
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\'')
                {
                    text.Append("''");
                }
                else if (c == '\\')
                {
                    text.Append("\\\\");
                }
                else if (c >= 32 && c < 127)
                {
                    text.Append(c);
                }
                else
                {
                    text.Append("\\X2\\");
                    for (; i < value.Length && (value[i] < 32 || value[i] >= 127); i++)
                    {
                        text.Append(((int)value[i]).ToString("X4"));
                    }
                    text.Append("\\X0\\");
                    i--;
                }
            }
            text.Append('\'');
        }
    }
}
