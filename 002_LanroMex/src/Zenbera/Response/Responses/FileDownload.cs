/*
 * Wraps a downloaded stream as a response that carries a fixed success status.
 */
using System.IO;
using LanroMex.Api.Response;
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class FileDownload : Base<Objects.FileDownload>
   {
      public FileDownload(Stream stream)
      {
         // No body is parsed here, so the status is set directly to 0 with an empty message.
         Status = new ResponseStatus(0, string.Empty);
         Data = new Objects.FileDownload(stream);
      }
   }
}
