/*
 * Saves, reads, lists and deletes a file in Azure storage through the storage service. Each test
 * instance gets its own container name, so each test starts from an empty container. Save writes
 * the same 70000 pseudo-random bytes under the path "2026/12" with the name "application.pdf", and
 * the other tests read that file back through the service.
 */
using System;
using System.Collections.Generic;
using CysaRio.Framework.AzureStorage.Interfaces;
using CysaRio.Framework.Services;
using Xunit;

namespace CysaRio.Tests
{
    public class AzureStorageTests
    {
        private readonly IAzureStorageService service = Loaded.Locator.GetService<IAzureStorageService>();

        /// <summary>
        /// Unlike the agency tests, this helper does not assert success. Each test checks the Data
        /// flags itself, which the delete test needs because its second delete is expected to
        /// report false.
        /// </summary>
        private IServiceResponse Call(Func<IServiceRequest, IServiceResponse> call, string container, string path = null, string name = null, byte[] data = null)
        {
            IServiceRequest request = new ServiceRequest();
            request.Data.ContainerName = container;
            request.Data.PathInfo = path;
            request.Data.FileName = name;
            request.Data.FileData = data;
            return call(request);
        }

        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh container
        /// name: "quotes-" plus 32 hex digits.
        /// </summary>
        private readonly string container = "quotes-" + Guid.NewGuid().ToString("N");

        private readonly byte[] data = new byte[70000];

        private string Save()
        {
            // The fixed seed of 5 gives the same bytes on every call, so a test can compare what
            // it reads back against this array.
            new Random(5).NextBytes(data);
            IServiceResponse saved = Call(service.SaveFileToCloud, container, "2026/12", "application.pdf", data);
            Assert.True(saved.Data.Success);
            return saved.Data.Uri;
        }

        [Fact]
        public void SaveFileToCloudAnswersTheFilesUri()
        {
            Assert.EndsWith("/" + container + "/2026/12/application.pdf", Save());
        }

        [Fact]
        public void GetFileFromContainerAnswersItsBytes()
        {
            Save();

            Assert.Equal(data, (byte[])Call(service.GetFileFromContainer, container, "2026/12", "application.pdf").Data.ContainerFile);
        }

        [Fact]
        public void GetFilesFromContainerAnswersTheContainersFiles()
        {
            Save();

            var files = (Dictionary<string, byte[]>)Call(service.GetFilesFromContainer, container).Data.ContainerFiles;

            Assert.Equal(data, Assert.Single(files, X => X.Key == "2026/12/application.pdf").Value);
        }

        [Fact]
        public void GetFileListFromContainerAnswersTheirUris()
        {
            string uri = Save();

            Assert.Equal(new List<string> { uri }, (List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
        }

        [Fact]
        public void DeleteFileFromCloudAnswersWhetherItDeletedAFile()
        {
            Save();

            Assert.True(Call(service.DeleteFileFromCloud, container, "2026/12", "application.pdf").Data.Success);
            Assert.False(Call(service.DeleteFileFromCloud, container, "2026/12", "application.pdf").Data.Success);
            Assert.Empty((List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
        }

        [Fact]
        public void AContainerWithoutFilesListsNothing()
        {
            Assert.Empty((List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
            Assert.Empty((Dictionary<string, byte[]>)Call(service.GetFilesFromContainer, container).Data.ContainerFiles);
        }
    }
}
