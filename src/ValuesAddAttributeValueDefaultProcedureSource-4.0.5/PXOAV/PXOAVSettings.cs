/*
 * Get wraps the XML document the model holds for the "PXOAV" pattern, and ToXmlDocument hands that
 * same document back.
 */
namespace PuntoExe.Patterns.PXOAV
{
    using System.Xml;
    using Artech.Architecture.Common.Objects;

    public class PXOAVSettings
    {
        private XmlDocument m_Document;

        public static PXOAVSettings Get(KBModel model)
        {
            return new PXOAVSettings { m_Document = model.PatternSettings["PXOAV"] };
        }

        public XmlDocument ToXmlDocument()
        {
            return m_Document;
        }
    }
}
