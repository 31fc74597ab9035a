// A stand-in for Telerik Reporting's expressions, written for this project: field names (X or
// Fields.X), Parameters.X, PageNumber, string and number literals, + - * / and brackets, and the
// functions Now(), CDate(x) and Sum(x) over the rows in scope. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Telerik.Reporting.Processing
{
    static class Expression
    {
        /// <summary>A value as items and filters give it: "=expression", or else the text itself.</summary>
        internal static Func<EvalContext, object> Value(string text)
        {
            if (text == null || !text.StartsWith("=")) return c => text ?? "";
            return Compile(text.Substring(1));
        }

        /// <summary>Compiles an expression given without its leading "=".</summary>
        internal static Func<EvalContext, object> Compile(string text)
        {
            int pos = 0;
            var f = Sum(text, ref pos);
            Skip(text, ref pos);
            if (pos < text.Length) throw new FormatException("Cannot read the expression '" + text + "' at '" + text.Substring(pos) + "'.");
            return f;
        }

        static void Skip(string s, ref int pos) { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }

        static bool Take(string s, ref int pos, char c)
        {
            Skip(s, ref pos);
            if (pos < s.Length && s[pos] == c) { pos++; return true; }
            return false;
        }

        static Func<EvalContext, object> Sum(string s, ref int pos)
        {
            var left = Product(s, ref pos);
            while (true)
            {
                // Only + - * / are parsed here; Telerik's expressions also have comparison and
                // logical operators such as =, <>, And and Or, which this stub rejects with a
                // FormatException.
                char op = Take(s, ref pos, '+') ? '+' : Take(s, ref pos, '-') ? '-' : '\0';
                if (op == '\0') return left;
                var l = left; var r = Product(s, ref pos);
                left = c => Arith(op, l(c), r(c));
            }
        }

        static Func<EvalContext, object> Product(string s, ref int pos)
        {
            var left = Unary(s, ref pos);
            while (true)
            {
                char op = Take(s, ref pos, '*') ? '*' : Take(s, ref pos, '/') ? '/' : '\0';
                if (op == '\0') return left;
                var l = left; var r = Unary(s, ref pos);
                left = c => Arith(op, l(c), r(c));
            }
        }

        static Func<EvalContext, object> Unary(string s, ref int pos)
        {
            if (Take(s, ref pos, '-')) { var f = Unary(s, ref pos); return c => Arith('-', 0m, f(c)); }
            if (Take(s, ref pos, '('))
            {
                var inner = Sum(s, ref pos);
                if (!Take(s, ref pos, ')')) throw new FormatException("A ')' is missing in '" + s + "'.");
                return inner;
            }
            Skip(s, ref pos);
            if (pos >= s.Length) throw new FormatException("The expression '" + s + "' ends too soon.");
            int start = pos;
            if (s[pos] == '"')
            {
                int end = s.IndexOf('"', pos + 1);
                if (end < 0) throw new FormatException("A '\"' is missing in '" + s + "'.");
                pos = end + 1;
                string literal = s.Substring(start + 1, end - start - 1);
                return c => literal;
            }
            if (char.IsDigit(s[pos]))
            {
                while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.')) pos++;
                decimal number = decimal.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture);
                return c => number;
            }
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_' || s[pos] == '.')) pos++;
            string name = s.Substring(start, pos - start);
            if (name.Length == 0) throw new FormatException("Cannot read the expression '" + s + "' at '" + s.Substring(pos) + "'.");
            if (Take(s, ref pos, '(')) return Call(name, s, ref pos);
            return c => Lookup(name, c);
        }

        static Func<EvalContext, object> Call(string name, string s, ref int pos)
        {
            var args = new List<Func<EvalContext, object>>();
            if (!Take(s, ref pos, ')'))
            {
                do args.Add(Sum(s, ref pos)); while (Take(s, ref pos, ','));
                if (!Take(s, ref pos, ')')) throw new FormatException("A ')' is missing in '" + s + "'.");
            }
            switch (name.ToUpperInvariant())
            {
                case "NOW": return c => DateTime.Now;
                case "CDATE":
                    return c => { var v = args[0](c); return v == null ? null : (object)Convert.ToDateTime(v, CultureInfo.CurrentCulture); };
                case "SUM":
                    return c =>
                    {
                        object total = null;
                        foreach (var row in c.Scope ?? new List<System.Data.DataRow>())
                        {
                            var v = args[0](c.With(row, c.Scope));
                            if (v != null) total = total == null ? Convert.ToDecimal(v) : Arith('+', total, v);
                        }
                        return total;
                    };
            }
            // Only Now, CDate and Sum are known here, and an unknown name fails while the
            // expression is compiled; Telerik's expressions have many more built-in functions,
            // such as Count, Avg and IIf.
            throw new NotSupportedException("The function " + name + "() is not known.");
        }

        static object Lookup(string name, EvalContext c)
        {
            if (name == "PageNumber") return c.PageNumber;
            if (name.StartsWith("Parameters."))
            {
                string p = name.Substring(11);
                if (p.EndsWith(".Value")) p = p.Substring(0, p.Length - 6);
                return c.Report.ReportParameters[p].Value;
            }
            if (name.StartsWith("Fields.")) name = name.Substring(7);
            if (c.Row == null) return null;
            if (!c.Row.Table.Columns.Contains(name)) throw new ArgumentException("The data source has no field named " + name + ".");
            var v = c.Row[name];
            return v == DBNull.Value ? null : v;
        }

        /// <summary>+ joins text when either side is text (null as empty); otherwise numbers, where null gives null.</summary>
        static object Arith(char op, object a, object b)
        {
            if (op == '+' && (a is string || b is string)) return Convert.ToString(a, CultureInfo.CurrentCulture) + Convert.ToString(b, CultureInfo.CurrentCulture);
            if (a == null || b == null) return null;
            decimal x = Convert.ToDecimal(a, CultureInfo.CurrentCulture), y = Convert.ToDecimal(b, CultureInfo.CurrentCulture);
            switch (op)
            {
                case '+': return x + y;
                case '-': return x - y;
                case '*': return x * y;
                default: return x / y;
            }
        }

        static bool IsNumber(object v) { return v is byte || v is short || v is int || v is long || v is decimal || v is double || v is float; }

        /// <summary>Orders two values: nulls first, numbers by value, text against another type read as that type.</summary>
        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            try
            {
                if (a is string && !(b is string)) a = b is Guid ? new Guid((string)a) : Convert.ChangeType(a, b.GetType(), CultureInfo.CurrentCulture);
                else if (b is string && !(a is string)) b = a is Guid ? new Guid((string)b) : Convert.ChangeType(b, a.GetType(), CultureInfo.CurrentCulture);
            }
            catch (FormatException) { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture); }
            if (a is string) return string.Compare((string)a, (string)b, StringComparison.CurrentCulture);
            var ca = a as IComparable;
            return ca != null && a.GetType() == b.GetType() ? ca.CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}
