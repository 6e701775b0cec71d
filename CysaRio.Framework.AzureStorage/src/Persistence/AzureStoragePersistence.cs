/*
 * Saves, reads, lists and deletes blobs in named containers. Each call builds a new container
 * client from a connection string fetched through the service locator. Methods that address one
 * file join an optional path prefix to the file name through BlobName. Upload creates the
 * container if it is missing. The bulk read and list methods return an empty result for a missing
 * container, but single-file read and delete do not check first.
 */
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using CysaRio.Framework.Persistence;
using System;
using System.Collections.Generic;

namespace CysaRio.Framework.AzureStorage.Persistence
{
    /// <summary>
    /// Blob storage access; the connection string is the setting "AzureStorage.ConnectionString".
    /// </summary>
    public class AzureStoragePersistence
    {
        public string SaveFileToCloud(string containerName, string pathInfo, string fileName, byte[] fileData)
        {
            BlobContainerClient container = Container(containerName);
            // Without this, the first upload to a container that does not exist yet would fail.
            container.CreateIfNotExists();

            BlobClient blob = container.GetBlobClient(BlobName(pathInfo, fileName));
            // Passing true for overwrite replaces a blob of the same name instead of failing.
            blob.Upload(new BinaryData(fileData), true);
            return blob.Uri.AbsoluteUri;
        }

        public byte[] GetFileFromContainer(string containerName, string pathInfo, string fileName)
        {
            // Unlike the list methods, nothing checks that the container or blob exists first, so
            // a missing one fails inside the download call.
            return Container(containerName).GetBlobClient(BlobName(pathInfo, fileName)).DownloadContent().Value.Content.ToArray();
        }

        public Dictionary<string, byte[]> GetFilesFromContainer(string containerName)
        {
            var files = new Dictionary<string, byte[]>();
            BlobContainerClient container = Container(containerName);
            if (!container.Exists())
                return files;

            // Every blob is downloaded into memory, keyed by its full name including any path
            // prefix, so memory use grows with the container's total size.
            foreach (BlobItem item in container.GetBlobs())
                files[item.Name] = container.GetBlobClient(item.Name).DownloadContent().Value.Content.ToArray();

            return files;
        }

        public List<string> GetFileListFromContainer(string containerName)
        {
            var uris = new List<string>();
            BlobContainerClient container = Container(containerName);
            if (!container.Exists())
                return uris;

            foreach (BlobItem item in container.GetBlobs())
                uris.Add(container.GetBlobClient(item.Name).Uri.AbsoluteUri);

            return uris;
        }

        public bool DeleteFileFromCloud(string containerName, string pathInfo, string fileName)
        {
            // Returns false when the blob was not there, rather than failing.
            return Container(containerName).GetBlobClient(BlobName(pathInfo, fileName)).DeleteIfExists().Value;
        }

        protected BlobContainerClient Container(string containerName)
        {
            // No client is kept between calls; a new one is built on every use.
            string connectionString = ServiceLocator.Instance().GetService<ISettingPersistence>().GetSetting<string>("AzureStorage.ConnectionString");
            return new BlobContainerClient(connectionString, containerName);
        }

        protected static string BlobName(string pathInfo, string fileName)
        {
            // pathInfo "docs/2" and fileName "a.pdf" give "docs/2/a.pdf"; a null or empty pathInfo
            // gives "a.pdf". Slashes are not trimmed, so a pathInfo ending in "/" yields a double
            // slash.
            return String.IsNullOrEmpty(pathInfo) ? fileName : pathInfo + "/" + fileName;
        }
    }
}
