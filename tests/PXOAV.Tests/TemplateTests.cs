/*
 * Renders the template for an Order transaction keyed by CompanyId and OrderId, with one procedure
 * calling OrderAddAttributeValue and OrderAddAttributeString, and checks the resulting text.
 * Render varies only the SystemAttributes XML, so each rendering test probes how the settings and
 * the parent keys reach the output. Another test checks what the factory returns for a name it
 * does not know.
 */
namespace PXOAV.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Artech.Architecture.Common.Objects;
    using Artech.Genexus.Common.Objects;
    using Artech.Packages.Patterns.Objects;
    using Artech.TemplateEngine;
    using Xunit;

    public class TemplateTests
    {
        private const string Name = "ValuesAddAttributeValueDefaultProcedureSource";

        /// <summary>
        /// Builds a fresh model, transaction and element tree on each call and returns everything
        /// RenderCode wrote. The caller's XML fragment is wrapped in the Settings/SystemAttributes
        /// path that GlobalOAVConfig.FromXml selects.
        /// </summary>
        private static string Render(string systemAttributes)
        {
            KBModel model = new KBModel();
            model.PatternSettings["PXOAV"] = new XmlDocument();
            model.PatternSettings["PXOAV"].LoadXml("<Settings><SystemAttributes>" + systemAttributes + "</SystemAttributes></Settings>");
            Transaction order = new Transaction { Name = "Order" };
            // Two keys, so the expected argument list is "&CompanyId, &OrderId".
            order.KeyAttributes.AddRange(new[] { "CompanyId", "OrderId" });
            PatternInstanceElement procedure = new PatternInstanceElement { Type = "Procedure" };
            procedure.Attributes["Name"] = "OrderAddValueDefault";
            foreach (string type in new[] { "AddAttributeValue", "AddAttributeString" })
            {
                PatternInstanceElement called = new PatternInstanceElement { Type = type };
                called.Attributes["Name"] = "Order" + type;
                procedure.Children.Add(called);
            }
            PatternInstanceElement values = new PatternInstanceElement { Type = "Values" };
            values.Attributes["ParentTransaction"] = order;
            values.Children.Add(procedure);

            ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance(Name);
            template.PropertiesObject["Instance"] = new PatternInstance { Model = model, RootElement = values };
            // The Element property gets the same procedure object that sits under values, so a
            // lookup by node reference finds it.
            template.PropertiesObject["Element"] = procedure;
            StringWriter writer = new StringWriter();
            template.RenderCode(writer);
            return writer.ToString();
        }

        [Fact]
        public void FactoryGivesNoTemplateForAnotherName()
        {
            // The factory returns null rather than throwing for an unknown template name.
            Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Other"));
        }

        [Fact]
        public void RenderWritesTheSettingsAttributesAndTheParentKeys()
        {
            string source = Render(@"<Attribute Id=""OAVAttributeId"" Name=""OrdAttId""/>
<Attribute Id=""OAVAttributeDefaultValues"" Name=""OrdAttDefaults""/>
<Attribute Id=""OAVAttributeReferentialIntegrity"" Name=""OrdAttRI""/>");

            // The output must open with a Part element whose type is the PartType.Procedure guid.
            Assert.StartsWith(@"<Part type=""528d1c06-a9c2-420d-bd35-21dca83f12ff"">", source);
            // Each Name from the settings appears where its Id is used: OAVAttributeId gives
            // OrdAttId, OAVAttributeDefaultValues gives OrdAttDefaults, and
            // OAVAttributeReferentialIntegrity gives OrdAttRI.
            Assert.Contains("Where OrdAttId = &OAVAttributeId", source);
            Assert.Contains("&OAVAttributeValuesDefault = OrdAttDefaults", source);
            Assert.Contains("&HasReferentialIntegrity   = OrdAttRI", source);
            // (?s) lets .* span lines. The keys must come first in each call, in the format
            // ParmTrnKeysAsVariables gives. The AddAttributeValue call must fall under True, ahead
            // of the AddAttributeString call under Else.
            Assert.Matches(@"(?s)True\s+OrderAddAttributeValue\.Call\(&CompanyId, &OrderId ,&OAVAttributeId ,.*Else\s+OrderAddAttributeString\.Call\(&CompanyId, &OrderId ,", source);
        }

        [Fact]
        public void RenderFailsWhenTheSettingsLackASystemAttribute()
        {
            // Only OAVAttributeId is given, so rendering is expected to fail with
            // KeyNotFoundException, the exception a Dictionary lookup such as
            // GlobalOAVConfig.SystemAttribute throws for an absent Id.
            Assert.Throws<KeyNotFoundException>(() => Render(@"<Attribute Id=""OAVAttributeId"" Name=""OrdAttId""/>"));
        }
    }
}
