using CysaRio.Framework.Persistence;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
    }
}
