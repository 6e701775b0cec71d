namespace CysaRio.Framework.Entities
{
    using System;

    /// <summary>
    /// File attached to a quote; the content lives at Url, not here.
    /// </summary>
    public interface IAttachment
    {
        int AttachmentId { get; set; }
        int QuoteId { get; set; }
        string FileName { get; set; }
        long FileSize { get; set; }
        string Url { get; set; }
        DateTime DateAdded { get; set; }
        DateTime LastModified { get; set; }
        bool IsDeleted { get; set; }
    }
}
