/*
 * Joins a transaction's key attributes as variables: CompanyId and OrderId give "&CompanyId,
 * &OrderId", and no keys give an empty string.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
    using System.Linq;
    using Artech.Genexus.Common.Objects;

    public class GlobalOAV
    {
        public static string ParmTrnKeysAsVariables(Transaction transaction)
        {
            return string.Join(", ", transaction.KeyAttributes.Select(key => "&" + key));
        }
    }
}
