/*
 * Declares a contract whose implementers expose a read-only integer Order.
 */
namespace Welrevio.BO.Interfaces
{
    public interface IServiceWelrevio
    {
        int Order { get; }
    }
}
