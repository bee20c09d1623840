using System;

namespace Galbemex.Core.v2.Text
{
    /// <summary>
    /// This class evaluates a conditional expression wrt it's syntax. It has no understanding of what the
    /// actuall string terms means as long as it can interprent them as integers or strings.
    /// 
    /// The syntax is:
    /// 
    /// &lt;op> ::=
    ///   and | or | xor | iff | if
    ///   
    /// &lt;comp> ::=
    ///   = | != | &lt; | &gt; | &gt;= | &lt;=
    ///   
    /// &lt;expression> ::= 
    ///    &lt;expression> &lt;op> &lt;expression> | &lt;simple expression> | &lt;empty>
    ///    
    /// &lt;simple expression> ::= 
    ///    &lt;term> &lt;comp> &lt;term> | (&lt;expression>) | not &lt;simple expression>
    /// 
    /// &lt;term> ::= 
    ///    &lt;string literal> | &lt;numeric>
    ///    
    /// ----------------------------------------
    /// 
    /// A &lt;simple expression> always evaluates to true or false based on outcome 
    /// of &lt;term> &lt;comp> &lt;term>. If both of &lt;term> can be interprented as integers, 
    /// they are interprented as integers. Otherwise they are both interprented as 
    /// strings. If they are interprented as integers, the different possible &lt;comp>
    /// behaves as expected for integers. E.g: '02 &lt; 1' evaluates to false, 
    /// '02 &gt; 1' evaluates to true. If both &lt;term> are interpented as strings, 
    /// an alpabetical, case insensitive, compare is executed. E.g. 'B &lt; a' is false.
    /// 
    /// For a &lt;simple expression> of form 'not &lt;simple expression>', the result of
    /// the inner &lt;simple expression> becomes inverted. I.e., true becomes false, 
    /// false becomes true.
    /// 
    /// The two literals, true and false, evaluates to true and 
    /// false, respectively.
    /// 
    /// An &lt;expression> also always evaluates to true or false. When of form
    /// '&lt;expression> &lt;op> &lt;expression>' the two inner &lt;expression> are evaluated
    /// separately, and a standard boolean binary operator &lt;op> is executed.
    /// 
    /// 'and' returns true if and only if both operands are true.
    /// 
    /// 'or' returns true if and only if a least one operand is true.
    /// 
    /// 'xor' returns true if and only if the two operands have different values.
    /// 
    /// 'iff' returns true if and only if the two operands have same values.
    /// 
    /// 'if' returns false if and only if left operand is true and right is false.
    /// 
    /// An empty expression, indicated with &lt;empty> above, evaluates to true
    /// </summary>
    public class ConditionEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// Evaluates a textual representation of a conditional expression.
        /// </summary>
        /// <param name="expression">The expression</param>
        /// <returns>The result of the evaluation</returns>
        /// <exception cref="System.FormatException">'expression' has syntax errors</exception>
        public bool Evaluate(string expression)
        {
            return EvaluateExpression(expression);
        }

        /// <summary>
        /// Factory method
        /// </summary>
        /// <returns></returns>
        public static IConditionEvaluator Get()
        {
            return new ConditionEvaluator();
        }

        static char[] s_paranthesis = new char[] { '(', ')' };

        /// <summary>
        /// Describes syntax and semantics
        /// </summary>
        public static string Description
        {
            get
            {
                string result = @"Syntax: 
<op> ::=
  and | or | xor | iff | if
<comp> ::=
  = | != | < | > | >= | <=
<expression> ::= 
   <expression> <op> <expression> | <simple expression> | <empty>
<simple expression> ::= 
   <term> <comp> <term> | (<expression>) | not <simple expression> | true | false
<term> ::= 
   <string literal> | <numeric>

A <simple expression> always evaluates to true or false based on outcome 
of <term> <comp> <term>. If both of <term> can be interprented as integers, 
they are interprented as integers. Otherwise they are both interprented as 
strings. If they are interprented as integers, the different possible <comp>
behaves as expected for integers. E.g: '02 < 1' evaluates to false, 
'02 > 1' evaluates to true. If both <term> are interpented as strings, 
an alpabetical, case insensitive, compare is executed. E.g. 'B < a' is false.
For a <simple expression> of form 'not <simple expression>', the result of
the inner <simple expression> becomes inverted. I.e., true becomes false, 
false becomes true. The two literals, true and false, evaluates to true and 
false, respectively.

An <expression> also always evaluates to true or false. When of form
'<expression> <op> <expression>' the two inner <expression> are evaluated
separately, and a standard boolean binary operator <op> is executed.
'and' returns true if and only if both operands are true.
'or' returns true if and only if a least one operand is true.
'xor' returns true if and only if the two operands have different values.
'iff' returns true if and only if the two operands have same values.
'if' returns false if and only if left operand is true and right is false.
An empty expression, indicated with <empty> above, evaluates to true";
                return result;
            }
        }

        /// <summary>
        /// Expected outcomes used by the self-test; the int values are what MatchesExpectation
        /// compares against.
        /// </summary>
        enum Expect
        {
            Exception = -1,
            False = 0,
            True = 1
        }
        static void Assert(string expr, int iRes)
        {
            string bRes = MatchesExpectation(expr, iRes) ? "Success" : "Failed";
            string eRes =
                (iRes > 0) ? "true" :
                (iRes < 0) ? "exception" : "false";
            Console.WriteLine("{0,-7} {1,-9}:  {2}", bRes, eRes, expr);
        }

        /// <summary>
        /// Passes when the result matches the expectation: &gt;0 means true, 0 means false, -1
        /// means an exception.
        /// </summary>
        static bool MatchesExpectation(string expr, int res)
        {
            try
            {
                bool bRes = EvaluateExpression(expr);
                if (bRes) return res > 0;
                else
                {
                    return (res == 0);
                }
            }
            catch (Exception)
            {
                // OK!
            }
            return res == -1;
        }

        static void Tester()
        {
            Assert("test", (int)Expect.True);
            Assert("1", (int)Expect.True);
            Assert("0", (int)Expect.False);
            Assert("1 or 0", (int)Expect.True);
            Assert("0 if 1", (int)Expect.True);
            Assert("0 or ( 0 or 0 )", (int)Expect.False);
            Assert("0 or ( 0 or 0", (int)Expect.Exception);
            Assert("0 or ( 1 and 0)", (int)Expect.False);
            Assert("(1 and 1 ) or 0 ", (int)Expect.True);
            Assert("1 and 1 and 1", (int)Expect.True);
            Assert("1 and 0 and 1", (int)Expect.False);
            Assert("(((1 and 1)or 0))", (int)Expect.True);
            Assert("1 xor 0", (int)Expect.True);
            Assert("1 xor 1", (int)Expect.False);
            Assert("1 iff 1", (int)Expect.True);
            Assert("1 iff 0", (int)Expect.False);
            Assert("0 if 1", (int)Expect.True);
            Assert("1 if 1", (int)Expect.True);
            Assert("1 if 0", (int)Expect.False);
            Assert("abc = abd or abc = ABC", (int)Expect.True);
            Assert("abc = abd or abc = ABd", (int)Expect.False);
            // "and" inside "ab" is not a separator, because IsASep requires whitespace on both
            // sides.
            Assert("ab = ab", (int)Expect.Exception);
            Assert("15 > 7", (int)Expect.True);
            Assert("15 < 7", (int)Expect.False);
        }

        /// <summary>
        /// A simle test of the implementation
        /// </summary>
        /// <param name="args"></param>
        static void Test(string[] args)
        {
            string expr = string.Join(" ", args);

            if (expr == "!")
            {
                Tester();
                Console.Write("Press Enter");
                Console.ReadLine();
            }
            else if (string.IsNullOrEmpty(expr))
            {
                Console.WriteLine("Evaluate <expression>");
                Console.WriteLine("Expression syntax is:");
                Console.WriteLine(Description);
            }
            else
            {
                try
                {
                    var result = EvaluateExpression(expr);
                    Console.WriteLine("Result is {0}", result);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception: ");
                    Console.WriteLine();
                    Console.WriteLine();
                    Console.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Returns the index just after the ')' that matches the '(' at startIx, and throws if the
        /// parentheses are not closed.
        /// </summary>
        static int EatParanthesis(string expr, int startIx)
        {
            if (expr == null || expr.Length <= startIx) Throw("String too short", expr);
            if (!(expr[startIx] == '(')) Throw("Expected '(' ", expr);
            startIx++;
            int depth = 1;
            while (depth > 0)
            {
                startIx = expr.IndexOfAny(s_paranthesis, startIx);
                if (startIx < 0) Throw("Expected end parenthesis", expr);
                if (expr[startIx] == '(') depth++;
                else depth--;
                startIx++;
            }
            return startIx;
        }

        static bool IsSepChar(char ch)
        {
            return char.IsWhiteSpace(ch);
        }

        /// <summary>
        /// A keyword only counts when whitespace or the end of the string is on both sides, so
        /// "order" and "band" contain no "or" or "and".
        /// </summary>
        static bool IsASep(string expr, string sep, int atIx)
        {
            bool okBefore = (atIx == 0 || IsSepChar(expr[atIx - 1]));
            if (!okBefore) return false;

            int after = atIx + sep.Length;
            bool okAfter = (after == expr.Length || IsSepChar(expr[after]));
            return okAfter;
        }

        static int ScanSep(string expr, string sep, int startIx)
        {
            // Retries from ix+1 so a rejected embedded occurrence does not hide a later real one.
            for (int ix = expr.IndexOf(sep, startIx); ix >= 0; ix = expr.IndexOf(sep, ix + 1))
            {
                if (IsASep(expr, sep, ix)) return ix;
            }
            return -1;
        }

        /// <summary>
        /// Finds the first separator outside any parentheses, and returns -1 when there is none.
        /// </summary>
        static int Find(string expr, string sep)
        {
            if (string.IsNullOrEmpty(expr)) return -1;
            int ix = ScanSep(expr, sep, 0);
            if (ix < 0) return -1;

            int scan = 0;
            for (; ;)
            {
                int paranthStart = expr.IndexOf('(', scan);
                // No parenthesis group starts before the hit, so the hit is at top level.
                if (paranthStart < 0 || paranthStart > ix) return ix;
                int paranthEnd = EatParanthesis(expr, paranthStart);
                // The hit is inside this group, so scanning resumes after the group closes.
                if (paranthEnd > ix)
                {
                    ix = ScanSep(expr, sep, paranthEnd);
                    if (ix < 0) return -1;
                }
                scan = paranthEnd;
            }
        }

        static bool EvaluateExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression)) return true;
            expression = expression.Trim();

            // Operators are tried in this order. Splitting at the first top-level hit makes the
            // result right-associative, and "and" ends up binding loosest. Example: "1 or 0 and 0"
            // splits at "and" into (1 or 0) and 0, giving false.
            int loc = Find(expression, "and");
            if (loc >= 0)
            {
                bool lhs = EvaluateExpression(expression.Substring(0, loc));
                // The +3 skips the keyword; the remaining operand is trimmed by the recursive
                // call.
                bool rhs = EvaluateExpression(expression.Substring(loc + 3));
                return lhs && rhs;
            }

            loc = Find(expression, "or");
            if (loc >= 0)
            {
                bool lhs = EvaluateExpression(expression.Substring(0, loc));
                bool rhs = EvaluateExpression(expression.Substring(loc + 2));
                return lhs || rhs;
            }

            loc = Find(expression, "iff");
            if (loc >= 0)
            {
                bool lhs = EvaluateExpression(expression.Substring(0, loc));
                bool rhs = EvaluateExpression(expression.Substring(loc + 3));
                return lhs == rhs;
            }

            loc = Find(expression, "xor");
            if (loc >= 0)
            {
                bool lhs = EvaluateExpression(expression.Substring(0, loc));
                bool rhs = EvaluateExpression(expression.Substring(loc + 3));
                return lhs != rhs;
            }

            // "if" is checked last because "iff" contains it, but IsASep already rejects "if" when
            // an "f" follows.
            loc = Find(expression, "if");
            if (loc >= 0)
            {
                bool lhs = EvaluateExpression(expression.Substring(0, loc));
                bool rhs = EvaluateExpression(expression.Substring(loc + 2));
                // Material implication: false only when lhs is true and rhs is false.
                return lhs ? rhs : true;
            }

            return EvaluateSimpleExpression(expression);
        }

        static int Compare(string lhs, string rhs)
        {
            int intlhs, intrhs;
            // Numeric compare only when both sides parse as int. Example: "02" vs "1" gives 2 > 1.
            if (int.TryParse(lhs, out intlhs) && int.TryParse(rhs, out intrhs))
            {
                if (intlhs > intrhs) return 1;
                else if (intlhs < intrhs) return -1;
                else return 0;
            }
            else
            {
                lhs = lhs.Trim();
                rhs = rhs.Trim();
                // Case-insensitive culture compare; "B" vs "a" gives positive.
                return String.Compare(lhs, rhs, true);
            }
        }

        static bool EvaluateSimpleExpression(string expression)
        {
            // Reached when an operand of a binary operator is empty, as in "and 1"; it yields
            // false rather than true.
            if (string.IsNullOrEmpty(expression)) return false;

            int loc;

            // Parentheses are only stripped when the group spans the whole expression.
            if (expression.IndexOf('(') == 0)
            {
                int paranthEnd = EatParanthesis(expression, 0);
                if (paranthEnd != expression.Length) Throw("Unmatched start parenthesis", expression);

                bool result = EvaluateExpression(expression.Substring(1, expression.Length - 2));
                return result;
            }

            // "not" applies to a simple expression only, so it binds tighter than every binary
            // operator.
            if (expression.IndexOf("not") == 0 && IsASep(expression, "not", 0))
            {
                bool result = EvaluateSimpleExpression(expression.Substring(3).Trim());
                return !result; // Invert value
            }

            // "=" is tried first; because "!=" contains "=", Find only accepts it when whitespace
            // surrounds it, so "a != b" splits at "!=" instead.
            loc = Find(expression, "=");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 1));
                return Compare(lhs, rhs) == 0;
            }

            loc = Find(expression, "!=");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 2));
                return Compare(lhs, rhs) != 0;
            }

            loc = Find(expression, "<=");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 2));
                return Compare(lhs, rhs) <= 0;
            }

            loc = Find(expression, ">=");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 2));
                return Compare(lhs, rhs) >= 0;
            }

            // Checked after "<=" and ">=" so that those two-character operators are not split at
            // the single character.
            loc = Find(expression, "<");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 1));
                return Compare(lhs, rhs) < 0;
            }

            loc = Find(expression, ">");
            if (loc >= 0)
            {
                string lhs = EvaluateTerm(expression.Substring(0, loc));
                string rhs = EvaluateTerm(expression.Substring(loc + 1));
                return Compare(lhs, rhs) > 0;
            }

            // Case-sensitive, so "True" is not a literal and fails with no operator found.
            if (string.Compare(expression, "true", false) == 0) return true;
            if (string.Compare(expression, "false", false) == 0) return false;

            // Anything else, including a bare word like "test", throws here.
            Throw("No comparison operator found", expression);
            return false; // Never reached, Throw always throws
        }

        static string EvaluateTerm(string expression)
        {
            return expression.Trim();
        }

        static void Throw(string description, string expr)
        {
            throw new FormatException(string.Format("{0}: {1}", description, expr));
        }
    }
}
