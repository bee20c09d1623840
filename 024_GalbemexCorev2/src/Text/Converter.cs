namespace Galbemex.Core.v2.Text
{
	using System;
    using System.Globalization;

	/// <summary>
    /// Conversion class, offers some static methods to convert types to and from
    /// string representations.
	/// </summary>
	public static class Converter
    {
        /// <summary>
        /// The expected format of a dateTime
        /// </summary>
        public const string DateTimeFormat = "yyyyMMdd-HHmmss";

        #region Conversions
        /// <summary>
        /// Return the object converted to string
        /// </summary>
        /// <param name="val">the value</param>
        /// <returns>string</returns>
        public static string ToString(string val)
        {
            return val;
        }

        /// <summary>
        /// Return the object converted to string
        /// </summary>
        /// <param name="val">the value</param>
        /// <returns>string</returns>
        public static string ToString(int val)
        {
            return val.ToString();
        }

        /// <summary>
        /// Return the object converted to string
        /// </summary>
        /// <param name="val">the value</param>
        /// <returns>string</returns>
        public static string ToString(bool val)
        {
            return val.ToString();
        }

        /// <summary>
        /// Converts a value to a string. May use the XmlConverter class to convert unknown types using Xml
        /// if the conversion cannot be done directly.
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <returns>A string</returns>
        public static string ToString(object val)
        {
            // null maps to null; every other value type goes through the XmlConverter fallback.
            if (val == null) return null;

            string str = null;
            if (val is string) str = (string)val;
            else if (val is int) str = ToString((int)val);
            else if (val is DateTime) str = AsString((DateTime)val);
            else if (val is bool) str = ToString((bool)val);
            else str = XmlConverter.ToString(val);

            return str;
        }

        /// <summary>
        /// Tries to convert 'val' to a string type and assign it 'res'
        /// </summary>
        /// <param name="val">the value</param>
        /// <param name="res">result for conversion</param>
        /// <returns>true if success</returns>
        public static bool FromString(string val, ref string res)
        {
            res = val;
            return true;
        }
        /// <summary>
        /// Tries to convert 'val' to a DateTime type and assign it 'res'
        /// </summary>
        /// <param name="val">the value</param>
        /// <param name="res">result for conversion</param>
        /// <returns>true if success</returns>
        public static bool FromString(string val, ref DateTime res)
        {
            DateTime dt;
            // Exact format match only; on failure res keeps its previous value.
            if (DateTime.TryParseExact(
                val, DateTimeFormat, null, DateTimeStyles.AllowWhiteSpaces, out dt))
            {
                res = dt;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries to convert 'val' to a bool type and assign it 'res'
        /// </summary>
        /// <param name="val">the value</param>
        /// <param name="res">result for conversion</param>
        /// <returns>true if success</returns>
        public static bool FromString(string val, ref bool res)
        {
            bool b;
            if (bool.TryParse(val, out b))
            {
                res = b;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to convert 'val' to a int type and assign it 'res'
        /// </summary>
        /// <param name="s">the value</param>
        /// <param name="val">result for conversion</param>
        /// <returns>true if success</returns>
        public static bool FromString(string s, ref int val)
        {
            int i;
            if (Int32.TryParse(s, out i))
            {
                val = i;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to convert 'val' to any type and assign it to 'res'
        /// </summary>
        /// <typeparam name="AType"></typeparam>
        /// <param name="s">The value to convert</param>
        /// <param name="res">The conversion result</param>
        /// <returns>True if the conversion succeeded, false otherwise</returns>
        public static bool FromString<AType>(string s, ref AType res)
        {
            return XmlConverter.FromString(s, ref res);
        }

        /// <summary>
        /// Converts any value to a string.
        /// </summary>
        /// <typeparam name="AType">The type to convert into a string</typeparam>
        /// <param name="res">The value</param>
        /// <returns>The string representation of the value</returns>
        public static string AsString<AType>(AType res)
        {
            return XmlConverter.ToString(res);
        }

        #endregion

        #region Error functions

        /// <summary>
        /// Throwing goes through ApplicationMonitor.ThrowException.
        /// </summary>
        private static void ThrowNullArg(string desc)
        {
            ApplicationMonitor.ThrowException(new ArgumentNullException(desc));
        }

        private static void ThrowBadArg(string desc, params object[] args)
        {
            string actual = string.Format(desc, args);
            ApplicationMonitor.ThrowException(new ArgumentOutOfRangeException(actual));
        }

        private static void CheckNotNull(string sVal)
        {
            // Empty is reported as a null argument, with an empty parameter name.
            if (string.IsNullOrEmpty(sVal))
                ThrowNullArg("");
        }
        #endregion

        #region Service for users

        // As string
        #region as string
        /// <summary>
        /// Convenience method, just returns the input string...
        /// </summary>
        /// <param name="val">any string</param>
        /// <returns>returns val</returns>
        public static string AsString(string val)
        { return val; }

        /// <summary>
        /// Convenience method int => string
        /// </summary>
        /// <param name="val">a value</param>
        /// <returns>string interpretation</returns>
        public static string AsString(int val)
        { return val.ToString(); }

        /// <summary>
        /// Convenience method bool => string
        /// </summary>
        /// <param name="val">a value</param>
        /// <returns>string interpretation</returns>
        public static string AsString(bool val)
        { return val.ToString(); }

        /// <summary>
        /// Convenience method DateTime => string
        /// </summary>
        /// <param name="val">a value</param>
        /// <returns>string interpretation</returns>
        public static string AsString(DateTime val)
        { return val.ToString(DateTimeFormat); }

        /// <summary>
        /// Convenience method string => string with default
        /// </summary>
        /// <param name="val">any string</param>
        /// <param name="defaultStr">alternative</param>
        /// <returns>val or defaultStr if val is null</returns>
        public static string AsString(string val, string defaultStr)
        {
            if (val == null) return defaultStr;
            return val;
        }

        // AsInt
        #endregion
        #region as int
        /// <summary>
        /// Convenience method.
        /// Converts string to int.
        /// Accepts any form that int.Parse allows!
        /// </summary>
        /// <param name="sVal">any string</param>
        /// <returns>the int value</returns>
        /// <exception cref="ArgumentNullException">if sVal is null or empty</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// if sVal cannot be converted to an int
        /// </exception>
        public static int AsInt(string sVal)
        {
            CheckNotNull(sVal);

            int val = 0;
            if (!FromString(sVal, ref val))
                ThrowBadArg("'{0}' is an illegal integer value", sVal);
            return val;
        }

        /// <summary>
        /// Convenience method int with default.
        /// </summary>
        /// <param name="sVal">value</param>
        /// <param name="defaultInt">default value</param>
        /// <returns>defaultInt if sVal is null or empty,
        /// otherwise int interpretation</returns>
        public static int AsInt(string sVal, int defaultInt)
        {
            if (string.IsNullOrEmpty(sVal)) return defaultInt;
            // On a parse failure the default stays in place, so bad text falls back silently.
            // Example: "x" with default 5 gives 5.
            FromString(sVal, ref defaultInt);
            return defaultInt;
        }

        /// <summary>
        /// Convenience method, retrieves the time from string representation.
        /// </summary>
        /// <param name="sVal">date.time as string</param>
        /// <returns>time in a DateTime object</returns>
        public static DateTime AsDateTime(string sVal)
        {
            CheckNotNull(sVal);

            // This initial value is never returned, because a failed parse leads to ThrowBadArg.
            var val = DateTime.Now;
            if (!FromString(sVal, ref val))
                ThrowBadArg("'{0}' is an illegal DateTime value", sVal);
            return val;
        }

        /// <summary>
        /// Convenience method, retrieves the time from string representation or
        /// a default time.
        /// </summary>
        /// <param name="sVal">date.time as string</param>
        /// <param name="defaultDt">alternative time</param>
        /// <returns>defaultDt if sVal is empty or null. Otherwise time in a DateTime object</returns>
        public static DateTime AsDateTime(string sVal, DateTime defaultDt)
        {
            if (string.IsNullOrEmpty(sVal)) return defaultDt;
            // Same fallback as AsInt: an unparseable date leaves defaultDt.
            FromString(sVal, ref defaultDt);
            return defaultDt;
        }

        /// <summary>
        /// Convenience method, converts a value from string using Galbemex.Core XML serialization or
        /// returns a default value.
        /// </summary>
        /// <typeparam name="AType">The type to convert</typeparam>
        /// <param name="sVal">The value as string</param>
        /// <param name="defaultVal">The default value</param>
        /// <returns>The value from string or default</returns>
        public static AType As<AType>(string sVal, AType defaultVal)
        {
            if (string.IsNullOrEmpty(sVal)) return defaultVal;
            // Whether a failed XML conversion leaves defaultVal unchanged depends on
            // XmlConverter.FromString.
            FromString(sVal, ref defaultVal);
            return defaultVal;
        }
        #endregion
        #region as bool

        // AsBool
        /// <summary>
        /// Convenience method.
        /// Accepts string representations of boolean fields, such as 'true' / 'false'.
        /// </summary>
        /// <param name="sVal">a boolean value as string</param>
        /// <returns>the bool interpretation of the string</returns>
        public static bool AsBool(string sVal)
        {
            CheckNotNull(sVal);

            bool val = false;
            if (!FromString(sVal, ref val))
                ThrowBadArg("'{0}' is an illegal bool value", sVal);
            return val;
        }

        /// <summary>
        /// Convenience method. Accepts defaults and string representations,
        /// such as 'true' / 'false'.
        /// </summary>
        /// <param name="sVal">a bool value as string</param>
        /// <param name="defaultVal">the default value</param>
        /// <returns>if (sVal is null/empty) return defaultVal;
        /// or the interpretation of sVal</returns>
        public static bool AsBool(string sVal, bool defaultVal)
        {
            if (string.IsNullOrEmpty(sVal)) return defaultVal;
            // bool.TryParse accepts only "true"/"false", ignoring case; anything else keeps
            // defaultVal.
            FromString(sVal, ref defaultVal);
            return defaultVal;
        }
        #endregion
        #endregion
	}
}
