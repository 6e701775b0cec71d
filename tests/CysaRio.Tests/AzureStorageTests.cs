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

        private IServiceResponse Call(Func<IServiceRequest, IServiceResponse> call, string container, string path = null, string name = null, byte[] data = null)
        {
            IServiceRequest request = new ServiceRequest();
            request.Data.ContainerName = container;
            request.Data.PathInfo = path;
            request.Data.FileName = name;
            request.Data.FileData = data;
            return call(request);
        }

        [Fact]
        public void AFileSavedComesBackIsListedAndIsGoneAfterDelete()
        {
            string container = "quotes-" + Guid.NewGuid().ToString("N");
            byte[] data = new byte[70000];
            new Random(5).NextBytes(data);

            IServiceResponse saved = Call(service.SaveFileToCloud, container, "2026/12", "application.pdf", data);
            Assert.True(saved.Data.Success);
            Assert.EndsWith(container + "/2026/12/application.pdf", (string)saved.Data.Uri);

            Assert.Equal(data, (byte[])Call(service.GetFileFromContainer, container, "2026/12", "application.pdf").Data.ContainerFile);
            Assert.Equal(new List<string> { (string)saved.Data.Uri }, (List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
            var files = (Dictionary<string, byte[]>)Call(service.GetFilesFromContainer, container).Data.ContainerFiles;
            Assert.Equal(data, files["2026/12/application.pdf"]);

            Assert.True(Call(service.DeleteFileFromCloud, container, "2026/12", "application.pdf").Data.Success);
            Assert.False(Call(service.DeleteFileFromCloud, container, "2026/12", "application.pdf").Data.Success);
            Assert.Empty((List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
        }

        [Fact]
        public void AContainerWithoutFilesListsNothing()
        {
            string container = "empty-" + Guid.NewGuid().ToString("N");

            Assert.Empty((List<string>)Call(service.GetFileListFromContainer, container).Data.Uris);
            Assert.Empty((Dictionary<string, byte[]>)Call(service.GetFilesFromContainer, container).Data.ContainerFiles);
        }
    }
}
