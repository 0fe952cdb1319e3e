/*
 * Turns the pattern instance tree into typed elements. Load reads the root's ParentTransaction
 * into a ValuesElement and wraps each direct child of type Procedure in a ProcedureElement, stored
 * under its tree node. Children of any other type are skipped. GetElement casts a stored element
 * back when given that same node. ProcedureElement recurses, so every nested child also becomes a
 * ProcedureElement, indexed by its Type.
 */
namespace PuntoExe.Patterns.PXOAV
{
    using System.Collections.Generic;
    using Artech.Genexus.Common.Objects;
    using Artech.Packages.Patterns.Objects;

    public class PXOAVInstance
    {
        /// <summary>
        /// PatternInstanceElement defines no equality of its own, so only the same node object
        /// finds its entry.
        /// </summary>
        private Dictionary<PatternInstanceElement, object> m_Elements = new Dictionary<PatternInstanceElement, object>();

        public ValuesElement Values { get; private set; }

        public static PXOAVInstance Load(PatternInstance instance)
        {
            PXOAVInstance oAVInstance = new PXOAVInstance();
            PatternInstanceElement values = instance.RootElement;
            // A missing ParentTransaction throws KeyNotFoundException, and a value that is not a
            // Transaction throws InvalidCastException.
            oAVInstance.Values = new ValuesElement((Transaction)values.Attributes["ParentTransaction"]);
            foreach (PatternInstanceElement child in values.Children)
            {
                if (child.Type == "Procedure")
                {
                    oAVInstance.m_Elements[child] = new ProcedureElement(child);
                }
            }

            return oAVInstance;
        }

        public T GetElement<T>(PatternInstanceElement element)
        {
            // An unknown node throws KeyNotFoundException, and a T other than the stored type
            // throws InvalidCastException.
            return (T)m_Elements[element];
        }
    }

    public class ValuesElement
    {
        public ValuesElement(Transaction parentTransaction)
        {
            ParentTransaction = parentTransaction;
        }

        public Transaction ParentTransaction { get; }
    }

    public class ProcedureElement
    {
        public ProcedureElement(PatternInstanceElement element)
        {
            Name = (string)element.Attributes["Name"];
            foreach (PatternInstanceElement child in element.Children)
            {
                // Children sharing a Type overwrite each other, so the last one wins.
                // AddAttributeValue and AddAttributeString stay two separate entries.
                ChildrenElements[child.Type] = new ProcedureElement(child);
            }
        }

        public string Name { get; }

        public Dictionary<string, ProcedureElement> ChildrenElements { get; } = new Dictionary<string, ProcedureElement>();
    }
}
