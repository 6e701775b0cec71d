namespace CysaRio.Framework.Persistence
{
    using System.Collections.Generic;
    using CysaRio.Framework.Entities;

    /// <summary>
    /// Address check against a verification service.
    /// </summary>
    public interface IAddressPersistence
    {
        /// <summary>
        /// Verify user provided address
        /// </summary>
        List<IAddressable> VerifyAddress(IAddressable address);
    }
}
