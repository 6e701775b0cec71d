/*
 * Declares blob storage operations (save, delete, read one file or all files, list files), each
 * taking an IServiceRequest and returning an IServiceResponse.
 */
using CysaRio.Framework.Services;

namespace CysaRio.Framework.AzureStorage.Interfaces
{
    public interface IAzureStorageService
    {
        IServiceResponse SaveFileToCloud(IServiceRequest request);

        IServiceResponse DeleteFileFromCloud(IServiceRequest request);

        IServiceResponse GetFilesFromContainer(IServiceRequest request);

        IServiceResponse GetFileFromContainer(IServiceRequest request);

        IServiceResponse GetFileListFromContainer(IServiceRequest request);
    }
}
