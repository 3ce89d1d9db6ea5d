/*
 * Defines a contract for billing requests exposing a read-only integer identifier.
 */
namespace Jalreza.GooglePlay
{
    public interface IBillingRequest
    {
        int Id
        {
            get;
        }
    }
}
