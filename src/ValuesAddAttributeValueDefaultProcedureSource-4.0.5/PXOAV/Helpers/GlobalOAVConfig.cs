/*
 * Reads each SystemAttributes/Attribute entry of the PXOAV settings into an Id-to-Name map and
 * publishes it through the static Config. Config stays null until FromXml has run, and each later
 * call replaces it whole. SystemAttribute then looks a name up by Id.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
    using System.Collections.Generic;
    using System.Xml;

    public class GlobalOAVConfig
    {
        private Dictionary<string, string> m_SystemAttributes = new Dictionary<string, string>();

        public static GlobalOAVConfig Config { get; private set; }

        public static void FromXml(PXOAVSettings settings)
        {
            GlobalOAVConfig config = new GlobalOAVConfig();
            foreach (XmlElement attribute in settings.ToXmlDocument().SelectNodes("/Settings/SystemAttributes/Attribute"))
            {
                // A repeated Id keeps its last Name.
                config.m_SystemAttributes[attribute.GetAttribute("Id")] = attribute.GetAttribute("Name");
            }

            Config = config;
        }

        public string SystemAttribute(string id)
        {
            // An Id missing from the settings throws KeyNotFoundException.
            return m_SystemAttributes[id];
        }
    }
}
