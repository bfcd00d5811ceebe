/*
 * Reports whether a reflected property carries XmlIgnoreAttribute, so callers can skip it like
 * XmlSerializer does.
 */
using System.Linq;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.Extentions
{
    public static class ExPropertyInfo
    {
        public static bool IsIgnoreXML(this System.Reflection.PropertyInfo ps)
        {
            if (ps.CustomAttributes.Any(c => c.AttributeType == typeof(XmlIgnoreAttribute)))
            {
                return true;
            }
            return false;
        }
    }
}
