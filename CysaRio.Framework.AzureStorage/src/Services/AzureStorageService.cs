/*
 * Exposes file storage operations through a request/response interface. Each method reads the
 * container name and, where needed, path, file name or file data from request.Data. It passes them
 * to a persistence object and copies the result and a Success flag into a new ServiceResponse. The
 * persistence object is created once in the constructor and shared by every call; nothing else
 * carries over between calls.
 */
using CysaRio.Framework.AzureStorage.Interfaces;
using CysaRio.Framework.AzureStorage.Persistence;
using CysaRio.Framework.Services;
using System;

namespace CysaRio.Framework.AzureStorage.Services
{
    public class AzureStorageService : IAzureStorageService
    {
        /// <summary>
        /// Built once per service instance and used by all five operations.
        /// </summary>
        private readonly AzureStoragePersistence Persistence;

        #region - Public Methods

        public AzureStorageService()
        {
            this.Persistence = new AzureStoragePersistence();
        }

        public IServiceResponse SaveFileToCloud(IServiceRequest request)
        {
            var uriString = Persistence.SaveFileToCloud(request.Data.ContainerName, request.Data.PathInfo, request.Data.FileName, request.Data.FileData);

            ServiceResponse response = new ServiceResponse();
            // A null or empty URI counts as a failed save, and Uri is then left unset on the
            // response.
            if (String.IsNullOrEmpty(uriString))
            {
                response.Data.Success = false;
                return response;
            }

            response.Data.Uri = uriString;
            response.Data.Success = true;

            return response;
        }

        public IServiceResponse DeleteFileFromCloud(IServiceRequest request)
        {
            // The response's Success mirrors whatever the persistence delete reports.
            bool success = Persistence.DeleteFileFromCloud(request.Data.ContainerName, request.Data.PathInfo, request.Data.FileName);

            ServiceResponse response = new ServiceResponse();
            response.Data.Success = success;
            return response;
        }

        public IServiceResponse GetFilesFromContainer(IServiceRequest request)
        {
            var result = Persistence.GetFilesFromContainer(request.Data.ContainerName);

            ServiceResponse response = new ServiceResponse();
            // Success is reported true whenever the persistence call returns, and its result is
            // passed through unchanged.
            response.Data.Success = true;
            response.Data.ContainerFiles = result;
            return response;
        }

        public IServiceResponse GetFileFromContainer(IServiceRequest request)
        {
            var result = Persistence.GetFileFromContainer(request.Data.ContainerName, request.Data.PathInfo, request.Data.FileName);

            ServiceResponse response = new ServiceResponse();
            response.Data.Success = true;
            response.Data.ContainerFile = result;
            return response;
        }

        /// <summary>
        /// Unlike GetFilesFromContainer, this result is stored in Uris rather than ContainerFiles.
        /// </summary>
        public IServiceResponse GetFileListFromContainer(IServiceRequest request)
        {
            var result = Persistence.GetFileListFromContainer(request.Data.ContainerName);

            ServiceResponse response = new ServiceResponse();
            response.Data.Success = true;
            response.Data.Uris = result;
            return response;
        }
        #endregion
    }
}
