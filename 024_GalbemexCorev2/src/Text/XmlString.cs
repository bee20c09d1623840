/*
 * Mutable holder for a string; ToString returns that string, or null when it is unset.
 */
using System;

namespace Galbemex.Core.v2.Text
{
    public class XmlString
    {
        string m_string;
        public string String
        {
            get
            {
                return m_string;
            }
            set
            {
                m_string = value;
            }
        }

        public override string ToString()
        {
            return m_string;
        }
    }
}
