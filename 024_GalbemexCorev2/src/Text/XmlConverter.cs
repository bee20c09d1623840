/*
 * Converts objects to and from XML text with XmlSerializer; null maps to null in one direction and
 * leaves the target unchanged in the other.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Text;
using Galbemex.Core.v2.IO;

namespace Galbemex.Core.v2.Text
{
    public static class XmlConverter
    {
        public static string ToString(object val)
        {
            if (val == null)
                return null;
            else
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                // No declaration and no indentation, and the empty namespace mapping keeps xmlns
                // attributes off the root, which gives compact text.
                settings.OmitXmlDeclaration = true;
                settings.Indent = false;
                var writer = XmlWriter.Create(sb, settings);
                var ser = new XmlSerializer(val.GetType());
                var xns = new XmlSerializerNamespaces();
                xns.Add("", "");
                ser.Serialize(writer, val, xns);
                return sb.ToString();
            }
        }
        /// <summary>
        /// Returns default(AType) when the text is null or cannot be deserialized.
        /// </summary>
        public static AType FromString<AType>(string str)
        {
            AType obj = default(AType);
            FromString(str, ref obj);
            return obj;
        }

        /// <summary>
        /// Null text leaves res unchanged and counts as success. Any exception during
        /// deserialization is swallowed and reported as false.
        /// </summary>
        public static bool FromString<AType>(string str, ref AType res)
        {
            if (str == null)
                return true;
    
            try
            {
                XmlSerializer xser = new XmlSerializer(typeof(AType));
                TextReader reader = new StringReader(str);
                res = (AType)xser.Deserialize(reader);
                return true;
            }
            catch
            {
            }
            return false;
        }
        public static bool FromFile<AType>(string sPath, ref AType res)
        {
            return false;
        }
    }
}
