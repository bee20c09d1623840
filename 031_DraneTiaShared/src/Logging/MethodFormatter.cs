/*
 * Builds a one-line text description of a reflected method. ExceptionFormatter uses it to show
 * where an exception was thrown, and MessageLogger uses it for each call-stack frame.
 */
using System.Reflection;
using System.Globalization;
using System.Text;

namespace DraneTia.Shared.Logging
{
    internal static class MethodFormatter
    {
        public static string GetMethodDescription(MethodBase method)
        {
            string declaringTypeName;
            // When ReflectedType is null the type prefix is empty, so the result starts with a
            // dot, as in ".Run()".
            if (method.ReflectedType != null)
            {
                declaringTypeName = method.ReflectedType.ToString();
            }
            else
            {
                declaringTypeName = string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.CurrentCulture, "{0}.{1}", declaringTypeName, method.Name);
            sb.Append('(');
            bool firstParam = true;
            foreach (ParameterInfo param in method.GetParameters())
            {
                if (!firstParam) sb.Append(", ");
                // Only the simple type name is written, so Foo(int count) declared on type N.C
                // gives "N.C.Foo(Int32 count)".
                sb.Append(param.ParameterType.Name).Append(' ').Append(param.Name);
                firstParam = false;
            }
            sb.Append(')');
            return sb.ToString();
        }
    }
}
