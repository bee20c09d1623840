// Stand-in for the Visual FoxPro host program's application object that 006's AV facade and 030's
// proxies reach late-bound (a host these machines lack). Eval runs "udf(arg, ...)" expressions
// against the user-defined functions registered on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Stubs.VfpHost
{
    public sealed class VfpApplication
    {
        private readonly Dictionary<string, Func<object[], object>> _functions =
            new Dictionary<string, Func<object[], object>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes a user-defined function callable from <see cref="Eval"/>.</summary>
        public void Register(string name, Func<object[], object> function)
        {
            _functions[name] = function;
        }

        /// <summary>
        /// Evaluates <c>name(arg, ...)</c>: arguments are string literals (joined with
        /// <c>+ CHR(n) +</c>), numbers, .T. or .F. An unknown function throws, as in FoxPro.
        /// </summary>
        public object Eval(string expression)
        {
            int open = expression.IndexOf('(');
            if (open <= 0 || !expression.EndsWith(")", StringComparison.Ordinal))
                throw new ArgumentException("Syntax error: " + expression);
            string name = expression.Substring(0, open).Trim();
            if (!_functions.TryGetValue(name, out var function))
                throw new InvalidOperationException("File '" + name + ".prg' does not exist.");
            return function(ParseArguments(expression.Substring(open + 1, expression.Length - open - 2)));
        }

        private static object[] ParseArguments(string text)
        {
            var arguments = new List<object>();
            int i = 0;
            while (i < text.Length)
            {
                var piece = new StringBuilder();
                bool isString = false;
                // One argument: terms joined by '+' until a ',' outside a string literal.
                while (i < text.Length && text[i] != ',')
                {
                    char c = text[i];
                    if (c == '"')
                    {
                        int end = text.IndexOf('"', i + 1);
                        piece.Append(text, i + 1, end - i - 1);
                        isString = true;
                        i = end + 1;
                    }
                    else if (string.Compare(text, i, "CHR(", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        int end = text.IndexOf(')', i);
                        piece.Append((char)int.Parse(text.Substring(i + 4, end - i - 4), CultureInfo.InvariantCulture));
                        i = end + 1;
                    }
                    else
                    {
                        if (c != '+' && !char.IsWhiteSpace(c))
                            piece.Append(c);
                        i++;
                    }
                }
                i++; // the comma
                string value = piece.ToString();
                if (isString)
                    arguments.Add(value);
                else if (value.Equals(".T.", StringComparison.OrdinalIgnoreCase) || value.Equals(".F.", StringComparison.OrdinalIgnoreCase))
                    arguments.Add(value.Equals(".T.", StringComparison.OrdinalIgnoreCase));
                else
                    arguments.Add(double.Parse(value, CultureInfo.InvariantCulture));
            }
            return arguments.ToArray();
        }
    }
}
