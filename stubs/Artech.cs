// Stand-in for the GeneXus SDK (Artech.*), the pattern engine that hosts the template; it is not rebuilt.
// It holds only the members that the template and the PXOAV pattern classes call.
namespace Artech.TemplateEngine
{
    using System.IO;
    using Artech.Helper;

    public class Template
    {
        protected void Write(TextWriter writer, object value)
        {
            writer.Write(value);
        }
    }

    public interface ITemplateInterface
    {
        PropertyTable PropertiesObject { get; set; }

        void RenderCode(TextWriter writer);
    }

    public interface ITemplateInfoInterface
    {
    }

    public interface IMainTemplateInterface
    {
    }
}

namespace Artech.Helper
{
    using System;
    using System.Collections.Generic;

    public class PropertySpec
    {
        public PropertySpec(string name, Type type, string category, string description)
        {
        }
    }

    public class PropertyTable
    {
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

        public object this[string name]
        {
            get
            {
                object value;
                m_Values.TryGetValue(name, out value);
                return value;
            }
            set
            {
                m_Values[name] = value;
            }
        }
    }
}

namespace Artech.Architecture.Common.Objects
{
    using System.Collections.Generic;
    using System.Xml;

    public class KBObject
    {
        public string Name { get; set; }

        public KBModel Model { get; set; }
    }

    public class KBObjectPart
    {
    }

    public class KBModel
    {
        // Each pattern's settings, by pattern name.
        public Dictionary<string, XmlDocument> PatternSettings { get; } = new Dictionary<string, XmlDocument>();
    }
}

namespace Artech.Packages.Patterns.Objects
{
    using System.Collections.Generic;
    using Artech.Architecture.Common.Objects;

    public class PatternInstance : KBObject
    {
        public PatternInstanceElement RootElement { get; set; }
    }

    public class PatternInstanceElement
    {
        public string Type { get; set; }

        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        public List<PatternInstanceElement> Children { get; } = new List<PatternInstanceElement>();
    }
}

namespace Artech.Genexus.Common
{
    using System;

    public static class PartType
    {
        // The Source part of a procedure.
        public static readonly Guid Procedure = new Guid("528d1c06-a9c2-420d-bd35-21dca83f12ff");
    }
}

namespace Artech.Genexus.Common.Objects
{
    using System.Collections.Generic;
    using Artech.Architecture.Common.Objects;

    public class Transaction : KBObject
    {
        public List<string> KeyAttributes { get; } = new List<string>();
    }
}
