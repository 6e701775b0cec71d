/*
 * Saves payment entities, returning an int, and reads one payment back by its id.
 */
using CysaRio.Framework.Entities;

namespace CysaRio.Framework.Persistence
{
    public interface IPaymentLogPersistence
    {
        int SavePayment(IPayment payment);

        IPayment GetPaymentById(int paymentId);
    }
}
