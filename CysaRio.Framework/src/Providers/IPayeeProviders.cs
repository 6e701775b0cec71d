/*
 * Searches payees by a criteria string and returns them as additional interest entities.
 */
using System;
using System.Collections.Generic;
using CysaRio.Framework.Entities;

namespace CysaRio.Framework.Providers
{
    public interface IPayeeProviders
    {
        List<IAdditionalInterest> SearchPayees(String searchCriteria);
    }
}
