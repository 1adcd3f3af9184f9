/*
 * Platform file contract. It stores pictures from streams and reads them back by name, saves raw
 * byte files and opens files.
 */
using System.IO;
using System.Threading.Tasks;

namespace XamarinApp.Services.Helpers
{
    public interface IFileService
    {
        void            SavePicture     (string name, Stream data, string location = "temp");
        Task<Stream>    GetPicture      (string name);
        string          SaveFiles       (string fileName, byte[] bytes);
        Task OpenFile(string nameFile, string filepath);
    }
}
