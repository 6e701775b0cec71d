/*
 * Stores one named string value attached to a parent through ParentId, with a soft-delete flag and
 * timestamps.
 */
namespace CysaRio.Framework.Entities
{
    using System;

    public interface IMetaData
    {
        int MetaDataId { get; set; }
        int ParentId { get; set; }
        string DataName { get; set; }
        string DataValue { get; set; }
        bool IsDeleted { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
    }
}
