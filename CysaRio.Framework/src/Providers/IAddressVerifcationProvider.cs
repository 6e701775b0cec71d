/*
 * Takes one address and returns a list of IAddressable results.
 */
using System.Collections.Generic;
using CysaRio.Framework.Entities;

namespace CysaRio.Framework.Providers
{
    public interface IAddressVerifcationProvider
    {
        List<IAddressable> LookupAddress(IAddressable address);
    }
}
