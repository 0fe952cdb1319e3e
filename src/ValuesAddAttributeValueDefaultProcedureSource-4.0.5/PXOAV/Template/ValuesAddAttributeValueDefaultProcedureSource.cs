/*
 * Generates the source of a procedure part for a pattern instance and exposes the template's
 * settings through shared static fields and a per-instance property table. RenderCode reads the
 * Instance and Element inputs from that table, loads the model's settings into two global
 * configurations, and writes an XML Part whose CDATA body looks up an attribute's default values
 * and then calls one of two child procedures. TemplatesClassesFactory turns a template name into a
 * new template object.
 */
namespace Artech.TemplateEngine
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;
    using Artech.Architecture.Common.Objects;
    using Artech.Helper;
    using Artech.Packages.Patterns.Objects;
    using PuntoExe.Patterns.PXOAV;
    using PuntoExe.Patterns.PXOAV.Helpers;
    using PuntoExe.Patterns.PXTools.Helper;

    /// <summary>
    /// DirectoryName, LanguageString, Description and TargetLanguage read and write static fields,
    /// so setting one on any instance changes it for every instance; only the property table is per
    /// instance.
    /// </summary>
    [Serializable]
    public class ValuesAddAttributeValueDefaultProcedureSource : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
    {
        private static string myDirectoryName;
        public static string myLanguageString = "C#";
        public static string myDescription;
        public static string myTargetLanguage;
        /// <summary>
        /// Holds the Object, Part, Instance and Element inputs under string keys; the typed
        /// properties below index it with the same names that CreatePropertiesTable registers.
        /// </summary>
        protected Artech.Helper.PropertyTable m_Properties;

        /// <summary>
        /// Runs once before first use; LanguageString is not set here because its field initializer
        /// already gives it a value.
        /// </summary>
        static ValuesAddAttributeValueDefaultProcedureSource()
        {
            myDirectoryName = @"C:\FileServer\Projects\Patterns\PuntoExe\3.0\For X\DktCompiler\PXOAV\";
            myDescription = "Selection Web Form";
            myTargetLanguage = "GX";
        }

        public ValuesAddAttributeValueDefaultProcedureSource()
        {
            m_Properties = CreatePropertiesTable();
        }

        /// <summary>
        /// Registers the four named inputs with their types; the typed getters cast the stored
        /// value back to these types, so a value of another type throws InvalidCastException when
        /// read.
        /// </summary>
        private static Artech.Helper.PropertyTable CreatePropertiesTable()
        {
            Artech.Helper.PropertyTable propertyTable = new Artech.Helper.PropertyTable();
            Artech.Helper.PropertySpec item = new Artech.Helper.PropertySpec("Object", typeof(Artech.Architecture.Common.Objects.KBObject), "", "");
            propertyTable.Properties.Add(item);
            item = new Artech.Helper.PropertySpec("Part", typeof(Artech.Architecture.Common.Objects.KBObjectPart), "", "");
            propertyTable.Properties.Add(item);
            item = new Artech.Helper.PropertySpec("Instance", typeof(Artech.Packages.Patterns.Objects.PatternInstance), "", "");
            propertyTable.Properties.Add(item);
            item = new Artech.Helper.PropertySpec("Element", typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement), "", "");
            propertyTable.Properties.Add(item);
            return propertyTable;
        }

        /// <summary>
        /// Replaces the table with a new one, so any inputs set earlier are dropped.
        /// </summary>
        public virtual void CreateEmptyPropertiesTable()
        {
            m_Properties = CreatePropertiesTable();
        }

        public virtual void DisposeDomain()
        {
        }

        public virtual string DirectoryName
        {
            get
            {
                return myDirectoryName;
            }
            set
            {
                myDirectoryName = value;
            }
        }

        public virtual Artech.Helper.PropertyTable PropertiesObject
        {
            get
            {
                return m_Properties;
            }
            set
            {
                m_Properties = value;
            }
        }

        [Description("")]
        public virtual Artech.Architecture.Common.Objects.KBObject Object
        {
            get
            {
                return (Artech.Architecture.Common.Objects.KBObject)m_Properties["Object"];
            }
            set
            {
                m_Properties["Object"] = value;
            }
        }

        [Description("")]
        public virtual Artech.Architecture.Common.Objects.KBObjectPart Part
        {
            get
            {
                return (Artech.Architecture.Common.Objects.KBObjectPart)m_Properties["Part"];
            }
            set
            {
                m_Properties["Part"] = value;
            }
        }

        [Description("")]
        public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance
        {
            get
            {
                return (Artech.Packages.Patterns.Objects.PatternInstance)m_Properties["Instance"];
            }
            set
            {
                m_Properties["Instance"] = value;
            }
        }

        [Description("")]
        public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
        {
            get
            {
                return (Artech.Packages.Patterns.Objects.PatternInstanceElement)m_Properties["Element"];
            }
            set
            {
                m_Properties["Element"] = value;
            }
        }

        public virtual string LanguageString
        {
            get
            {
                return myLanguageString;
            }
            set
            {
                myLanguageString = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return myDescription;
            }
            set
            {
                myDescription = value;
            }
        }

        public virtual string TargetLanguage
        {
            get
            {
                return myTargetLanguage;
            }
            set
            {
                myTargetLanguage = value;
            }
        }

        /// <summary>
        /// Instance and Element must be set first: Instance feeds both the instance load and the
        /// settings lookup through Instance.Model, and Element selects the procedure element whose
        /// children are called below.
        /// </summary>
        public virtual void RenderCode(TextWriter writer)
        {
                PXOAVInstance oAVInstance = PXOAVInstance.Load(Instance);	
        	ProcedureElement element = oAVInstance.GetElement<ProcedureElement>(Element);
        	
            // The settings are loaded into global configurations, not into this object, so they
            // stay in effect for later renders; the SystemAttribute lookups below go through
            // GlobalOAVConfig.Config, so they follow this step.
            PXOAVSettings settings = PXOAVSettings.Get(Instance.Model);
            GlobalOAVConfig.FromXml(settings);
            GlobalConfigGeneral.FromXml(settings.ToXmlDocument());
        
        
            // The keys of the Values parent transaction become the leading arguments in both
            // generated calls.
            Artech.Genexus.Common.Objects.Transaction attributeSourceTable = oAVInstance.Values.ParentTransaction;
        
            // The output is a Part element with the procedure part type as its type attribute and
            // the procedure text wrapped in CDATA.
            Write(writer, @"<Part type=""");
            Write(writer, Artech.Genexus.Common.PartType.Procedure);
            Write(writer, @""">
<Source><![CDATA[For Each
	Where ");
            // The generated loop keeps only rows whose attribute id equals &OAVAttributeId and
            // copies that row's default values and referential-integrity flag into variables; if
            // more than one row matches, the last row's values remain.
            Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
            Write(writer, " ");
            Write(writer, @"= &OAVAttributeId
	&OAVAttributeValuesDefault = ");
            Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeDefaultValues"));
            Write(writer, @"
	");
            Write(writer, @"&HasReferentialIntegrity   = ");
            Write(writer, GlobalOAVConfig.Config.SystemAttribute("OAVAttributeReferentialIntegrity"));
            Write(writer, @"
");
            // Nothing is called when no default was found; otherwise the flag picks
            // AddAttributeValue when true and AddAttributeString in every other case.
            Write(writer, @"EndFor

If .NOT. null(&OAVAttributeValuesDefault)
	If &HasReferentialIntegrity = Boolean.True
		");
            // The called procedure is named after the child element registered as
            // AddAttributeValue under the procedure element.
            Write(writer, ObjectNames.ProcedureFullName(element.ChildrenElements["AddAttributeValue"]));
            Write(writer, ".Call(");
            // The key variables come first, then the attribute id and its default values, in the
            // same order in both branches.
            Write(writer, GlobalOAV.ParmTrnKeysAsVariables(attributeSourceTable));
            Write(writer, " ");
            Write(writer, @",&OAVAttributeId ,&OAVAttributeValuesDefault)
		//element.ChildrenElements[""AddAttributeValue""]
	Else
		");
            Write(writer, ObjectNames.ProcedureFullName(element.ChildrenElements["AddAttributeString"]));
            Write(writer, ".Call(");
            Write(writer, GlobalOAV.ParmTrnKeysAsVariables(attributeSourceTable));
            Write(writer, " ");
            Write(writer, @",&OAVAttributeId ,&OAVAttributeValuesDefault)
		//element.ChildrenElements[""AddAttributeString""]
	EndIf
EndIf	
]]>
	</Source>
</Part>


");
        }

        /// <summary>
        /// Always true, marking this template as a main template.
        /// </summary>
        public virtual bool IsMainTemplate
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// A private constructor leaves only the static lookup method as the entry point.
    /// </summary>
    [Serializable]
    public class TemplatesClassesFactory
    {
        private TemplatesClassesFactory()
        {
        }

        /// <summary>
        /// Only the exact, case-sensitive name returns a new template; any other string, null
        /// included, returns null.
        /// </summary>
        public static Template GetTemplateInstance(string templateName)
        {
            if (templateName == "ValuesAddAttributeValueDefaultProcedureSource")
            {
                return new ValuesAddAttributeValueDefaultProcedureSource();
            }

            return null;
        }
    }
}
