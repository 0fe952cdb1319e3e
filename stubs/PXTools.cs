// Stand-in for PuntoExe's PXTools library, which is not to be had; only what the PXOAV template calls.
namespace PuntoExe.Patterns.PXTools.Helper
{
    using System.Xml;

    public class GlobalConfigGeneral
    {
        public static XmlDocument Config { get; private set; }

        public static void FromXml(XmlDocument document)
        {
            Config = document;
        }
    }
}
