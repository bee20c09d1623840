/*
 * Abstract base that builds typed accessors on three string primitives: GetString, SetString and
 * Names. Each typed setter turns its value into a string with Converter and stores it through
 * SetString. Each typed getter reads the string and passes it to Converter together with the
 * caller's default. Exist tests for a non-null string, Delete stores null, and the indexer maps
 * directly onto the two string calls.
 */
using System;
using System.Runtime;
using Galbemex.Core.v2.Text;

namespace Galbemex.Core.v2.Configuration
{
    /// <summary>
    /// Base class for all ISettings implementations.  Simply dervies in ordr to implement ISettings.
    /// This abstraction allows us to implement a more specific version of ISettings.
    /// </summary>
    public abstract class Settings : MarshalByRefObject, ISettings
    {
        #region IStringSettings Members

        public abstract bool SetString(string name, string val);
        public abstract string GetString(string name);
        public abstract string[] Names { get; }

        #endregion

        #region Overridable methods

        public virtual bool SetInt(string name, int val)
        {
            string sVal = Converter.AsString(val);
            return SetString(name, sVal);
        }


        public virtual int GetInt(string name, int defaultVal)
        {
            // A missing name gives a null string here, which reaches Converter.AsInt along with
            // defaultVal.
            string sVal = GetString(name);
            return Converter.AsInt(sVal, defaultVal);
        }

        public virtual bool SetCustom<AType>(string name, AType val)
        {
            string sVal = Converter.AsString<AType>(val);
            return SetString(name, sVal);
        }


        public virtual AType GetCustom<AType>(string name, AType defaultVal)
        {
            // The generic pair relies on Converter handling AType in both directions.
            string sVal = GetString(name);
            return Converter.As<AType>(sVal, defaultVal);
        }

        public virtual bool SetDateTime(string name, DateTime val)
        {
            string sVal = Converter.AsString(val);
            return SetString(name, sVal);
        }

        public virtual DateTime GetDateTime(string name, DateTime defaultVal)
        {
            string sVal = GetString(name);
            return Converter.AsDateTime(sVal, defaultVal);
        }

        public virtual bool SetBool(string name, bool val)
        {
            string sVal = Converter.AsString(val);
            return SetString(name, sVal);
        }

        public virtual bool GetBool(string name, bool defaultVal)
        {
            string sVal = GetString(name);
            return Converter.AsBool(sVal, defaultVal);
        }

        public virtual string GetString(string name, string sDefaultVal)
        {
            string value = GetString(name);
            // Only null falls back to the default; a stored empty string is returned as it is.
            if (value == null) return sDefaultVal;
            return value;
        }

        public virtual bool Exist(string name)
        {
            return (GetString(name) != null);
        }

        public virtual bool Delete(string name)
        {
            // Works only if the subclass treats a null value as removal, as
            // ConfigurationSettingsInMemory does.
            return SetString(name, null);
        }
        #endregion

        public string this[string name]
        {
            get { return GetString(name); }
            // The setter discards SetString's result, so an assignment gives no sign of whether
            // anything changed.
            set { SetString(name, value); }
        }
    }
}
