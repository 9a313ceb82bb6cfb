/*
 * Formats two values for log output; for example, 3 and new int[] {1, 2} give (3, {1, 2}).
 * ToString writes each value through Append, which recurses into arrays, so nested arrays show as
 * nested braces and null elements show as null.
 */
using System;
using System.Collections;
using System.Text;

namespace Evtenia.Utils
{
    /// <summary>
    /// Two values logged together as "(first, second)"; arrays are written out element by element.
    /// </summary>
    public class LoggablePair<T1, T2>
    {
        private readonly T1 m_first;
        private readonly T2 m_second;

        public LoggablePair(T1 first, T2 second)
        {
            m_first = first;
            m_second = second;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("(");
            Append(sb, m_first);
            sb.Append(", ");
            Append(sb, m_second);
            sb.Append(")");
            return sb.ToString();
        }

        private static void Append(StringBuilder sb, object value)
        {
            if (value == null)
            {
                sb.Append("null");
            }
            else if (value is Array)
            {
                sb.Append("{");
                bool first = true;
                // A multi-dimensional array is enumerated in flat order, so it prints as a single
                // brace list.
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    Append(sb, item);
                    first = false;
                }
                sb.Append("}");
            }
            else
            {
                // Other values, strings and non-array collections included, are written with their
                // own ToString.
                sb.Append(value);
            }
        }
    }
}
