/*
 * Builds a model, a pattern instance and its element tree in memory, then renders the
 * ValuesAddAttributeValueDefaultProcedureSource template to the console. The settings XML, a
 * Product transaction keyed by ProductId and a Values root holding one Procedure with two called
 * procedures are set up first. The template receives them through its Instance and Element
 * properties, and both must be set before RenderCode runs.
 */
namespace Example
{
    using System;
    using System.Xml;
    using Artech.Architecture.Common.Objects;
    using Artech.Genexus.Common.Objects;
    using Artech.Packages.Patterns.Objects;
    using Artech.TemplateEngine;

    // Does the pattern engine's part: a model, a transaction and a PXOAV instance, then the template rendered.
    public class Program
    {
        public static void Main()
        {
            KBModel model = new KBModel();
            XmlDocument settings = new XmlDocument();
            // Each Attribute maps an Id to the Name that GlobalOAVConfig.SystemAttribute returns
            // for it; an Id left out here makes that lookup throw KeyNotFoundException.
            settings.LoadXml(@"<Settings><SystemAttributes>
<Attribute Id=""OAVAttributeId"" Name=""ProductAttributeId""/>
<Attribute Id=""OAVAttributeDefaultValues"" Name=""ProductAttributeDefaultValues""/>
<Attribute Id=""OAVAttributeReferentialIntegrity"" Name=""ProductAttributeReferentialIntegrity""/>
</SystemAttributes></Settings>");
            // "PXOAV" is the key PXOAVSettings.Get reads back.
            model.PatternSettings["PXOAV"] = settings;

            Transaction product = new Transaction { Name = "Product" };
            // GlobalOAV.ParmTrnKeysAsVariables turns this single key into "&ProductId".
            product.KeyAttributes.Add("ProductId");

            PatternInstanceElement procedure = new PatternInstanceElement { Type = "Procedure" };
            procedure.Attributes["Name"] = "ProductAddAttributeValueDefault";
            foreach (string type in new[] { "AddAttributeValue", "AddAttributeString" })
            {
                PatternInstanceElement called = new PatternInstanceElement { Type = type };
                called.Attributes["Name"] = "Product" + type;
                procedure.Children.Add(called);
            }
            PatternInstanceElement values = new PatternInstanceElement { Type = "Values" };
            values.Attributes["ParentTransaction"] = product;
            values.Children.Add(procedure);
            PatternInstance instance = new PatternInstance { Model = model, RootElement = values };

            ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance("ValuesAddAttributeValueDefaultProcedureSource");
            template.PropertiesObject["Instance"] = instance;
            // The very procedure object placed under values is passed, because PXOAVInstance finds
            // its elements by node reference.
            template.PropertiesObject["Element"] = procedure;
            template.RenderCode(Console.Out);
        }
    }
}
