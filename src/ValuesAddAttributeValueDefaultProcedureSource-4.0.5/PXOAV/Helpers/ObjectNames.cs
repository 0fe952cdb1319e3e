/*
 * Gives a procedure element's full name, which is just its Name.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
    public class ObjectNames
    {
        public static string ProcedureFullName(ProcedureElement element)
        {
            return element.Name;
        }
    }
}
