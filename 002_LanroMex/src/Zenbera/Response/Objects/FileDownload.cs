/*
 * Copies a downloaded stream byte by byte into a new temporary file and keeps that file's path.
 * The input stream is read to its end but is not closed here.
 */
using System.IO;

namespace LanroMex.Zenbera.Response.Objects
{
	public class FileDownload : Api.Response.Objects.Base
	{
		public FileDownload()
		{
		}

		public FileDownload(Stream stream)
		{
            LocalFilePath = Path.GetTempFileName();

            using (var output = new FileStream(LocalFilePath, FileMode.Create))
            {
                int read;
                while((read = stream.ReadByte()) != -1)
                {
                    output.WriteByte((byte) read);
                }
            }
        }

        public string LocalFilePath { get; set; }
    }
}
