/*
 * Replaces marker-delimited variable names in text with values looked up through IStringLookup,
 * expanding each looked-up value recursively. GenerateFile applies the same expansion to a
 * template file and writes the result to a new path.
 */
using System;
using System.Text;
using System.IO;
using Galbemex.Core.v2.IO;

namespace Galbemex.Core.v2.Text
{
    public static class Replacer
    {
        static char Marker = '%';

        public static string ExpandString(string str, IStringLookup vars)
        {
            var res = ExpandString(str, vars, Marker);
            return res;
        }
        public static string ExpandString(string str, IStringLookup vars, char marker)
        {
            if (string.IsNullOrEmpty(str))
                return str;

            // A zero marker falls back to '%'.
            if (marker == 0)
                marker = Marker;

            int ixVariableStart = str.IndexOf(marker);
            if (ixVariableStart < 0)
                return str;
            while (ixVariableStart >= 0)
            {
                int ixVariableEnd = str.IndexOf(marker, ixVariableStart + 1);
                if (ixVariableEnd < 0)
                    ApplicationMonitor.ThrowException("Bad formed variable reference: " + str);
                // Two adjacent markers give one literal marker: "a%%b" becomes "a%b", and scanning
                // resumes after it.
                if (ixVariableEnd == ixVariableStart + 1)
                {
                    //Restore marker character
                    str = str.Substring(0, ixVariableStart) + str.Substring(ixVariableEnd);
                    ixVariableStart = str.IndexOf(marker, ixVariableStart + 1);
                    continue;
                }
                string name = str.Substring(ixVariableStart + 1, ixVariableEnd - ixVariableStart - 1);
                string sub = null;

                // A name with no value expands to empty text. For example, "x%N%y" with N="5"
                // gives "x5y". The value is expanded before insertion, and scanning resumes after
                // the inserted text so that it is not scanned again.
                sub = vars.GetString(name);
                if (sub == null)
                    sub = "";
                else
                    sub = ExpandString(sub, vars, marker);

                str = str.Substring(0, ixVariableStart) + sub + str.Substring(ixVariableEnd + 1);
                ixVariableStart = str.IndexOf(marker, ixVariableStart + sub.Length);
            }
            return str;
        }
        public static void GenerateFile(string newPath, string templatePath, IStringLookup var)
        {
            GenerateFile(newPath, templatePath, var, Marker);
        }
        public static void GenerateFile(string newPath, string templatePath, IStringLookup var, char marker)
        {
            string str;
            // The same detected encoding is used for reading and writing, so the output keeps the
            // template's encoding.
            var encoding = FilePath.DetectEncoding(templatePath, Encoding.Default);
            using (StreamReader sr = new StreamReader(templatePath, encoding, true))
            {
                str = sr.ReadToEnd();
            }
            str = ExpandString(str, var, marker);
            using (var sw = new StreamWriter(newPath, false, encoding))
            {
                sw.Write(str);
            }
        }
    }
}
