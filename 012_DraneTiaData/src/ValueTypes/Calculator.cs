/*
 * Builds and caches compiled delegates that apply arithmetic, comparison, exclusive-or and
 * negation operators to values of a generic type T, which plain generic code cannot do with C#
 * operators. Each public method checks its own static field and, on first use, builds an
 * expression tree through one of the three private factories and compiles it. Later calls reuse
 * the stored delegate. Each closed T has its own set of fields, and no call order is needed
 * because each operator compiles on its own.
 */
using System;
using System.Linq.Expressions;

namespace DraneTia.Data.ValueTypes
{
    internal static class Calculator<T>
    {
        #region Fields

        /// <summary>
        /// Each field stays null until its operator is first used; Calculator&lt;int&gt; and
        /// Calculator&lt;decimal&gt; keep separate caches.
        /// </summary>
        private static Func<T, T, T> add, subtract, multiply, divide;
        private static Func<T, T, bool> greaterThan, lessThan, greaterThanOrEqual, lessThanOrEqual;
        private static Func<T, T, T> exclusiveOr;
        private static Func<T, T> negate;

        #endregion

        #region Methods

        public static T Add(T a, T b)
        {
            // If add is null, build, store and invoke it in one expression. If T has no addition
            // operator, Expression.Add throws InvalidOperationException and the field stays null,
            // so every later call throws again.
            return (add = add ?? BinaryDelegate(Expression.Add)).Invoke(a, b);
        }

        public static T Subtract(T a, T b)
        {
            return (subtract =
                subtract ?? BinaryDelegate(Expression.Subtract)).Invoke(a, b);
        }

        public static T Multiply(T a, T b)
        {
            return (multiply =
                multiply ?? BinaryDelegate(Expression.Multiply)).Invoke(a, b);
        }

        public static T Divide(T a, T b)
        {
            // For integral T this truncates, so 7 and 2 give 3, and a zero divisor throws
            // DivideByZeroException.
            return (divide =
                divide ?? BinaryDelegate(Expression.Divide)).Invoke(a, b);
        }

        public static bool GreaterThan(T a, T b)
        {
            return (greaterThan =
                greaterThan ?? ComparisonDelegate(Expression.GreaterThan)).Invoke(a, b);
        }

        public static bool LessThan(T a, T b)
        {
            return (lessThan =
                lessThan ?? ComparisonDelegate(Expression.LessThan)).Invoke(a, b);
        }

        public static bool GreaterThanOrEqual(T a, T b)
        {
            return (greaterThanOrEqual =
                greaterThanOrEqual ?? ComparisonDelegate(Expression.GreaterThanOrEqual)).Invoke(a, b);
        }

        public static bool LessThanOrEqual(T a, T b)
        {
            return (lessThanOrEqual =
                lessThanOrEqual ?? ComparisonDelegate(Expression.LessThanOrEqual)).Invoke(a, b);
        }

        public static T ExclusiveOr(T a, T b)
        {
            // For integers this is bitwise: 6 and 3 give 5 (110 XOR 011 = 101).
            return (exclusiveOr =
                exclusiveOr ?? BinaryDelegate(Expression.ExclusiveOr)).Invoke(a, b);
        }

        public static T Negate(T p)
        {
            return (negate =
                negate ?? UnaryDelegate(Expression.Negate)).Invoke(p);
        }

        /// <summary>
        /// Applies the given factory, such as Expression.Add, to two T parameters and compiles (a,
        /// b) =&gt; a op b; the factory's result type must be T for the lambda to build.
        /// </summary>
        private static Func<T, T, T> BinaryDelegate(Func<ParameterExpression, ParameterExpression, BinaryExpression> binaryExpression)
        {
            var a = Expression.Parameter(typeof(T), "a");
            var b = Expression.Parameter(typeof(T), "b");
            return Expression.Lambda<Func<T, T, T>>(
                    binaryExpression(a, b),
                    a, b)
                .Compile();
        }

        /// <summary>
        /// Has the same shape as BinaryDelegate but returns bool, so it fits only comparison
        /// factories.
        /// </summary>
        private static Func<T, T, bool> ComparisonDelegate(Func<ParameterExpression, ParameterExpression, BinaryExpression> binaryExpression)
        {
            var a = Expression.Parameter(typeof(T), "a");
            var b = Expression.Parameter(typeof(T), "b");
            return Expression.Lambda<Func<T, T, bool>>(
                    binaryExpression(a, b),
                    a, b)
                .Compile();
        }

        private static Func<T, T> UnaryDelegate(Func<ParameterExpression, UnaryExpression> unaryExpression)
        {
            var a = Expression.Parameter(typeof(T), "a");
            return Expression.Lambda<Func<T, T>>(
                    unaryExpression(a),
                    a)
                .Compile();
        }

        #endregion

    }
}
