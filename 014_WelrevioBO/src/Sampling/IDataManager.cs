/*
 * Declares a WCF service contract with two request-reply operations that carry no data in either
 * direction.
 */
using System.ServiceModel;

namespace Welrevio.BO.Sampling
{
    [ServiceContract]
    public interface IDataManager
    {
        [OperationContract]
        void SetValue();

        [OperationContract]
        void GetValue();
    }
}
