/*
 * xUnit tests of the RFC 3986 helpers and of the multipart body that Parameters builds. The second
 * test mixes a text parameter, a file parameter read from a temporary file and a parameter with a
 * null value. It then reads the body back through Latin-1, so that each byte becomes one char and
 * the binary file content can be compared as text.
 */
using System.IO;
using System.Text;
using LanroMex;
using LanroMex.OAuth;
using Xunit;

namespace Tests
{
    public class EncodingTests
    {
        [Fact]
        public void Rfc3986EncodesAllButUnreservedAndDecodesBack()
        {
            // Every reserved character, space and percent included, is escaped, and only letters,
            // digits and - . _ ~ stay as they are.
            Assert.Equal("aZ9-._~%20%21%2A%27%28%29%3B%3A%40%26%3D%2B%24%2C%2F%3F%23%5B%5D%25", "aZ9-._~ !*'();:@&=+$,/?#[]%".EncodeRfc3986());
            Assert.Equal("%C3%A9%E2%82%AC", "\u00e9\u20ac".EncodeRfc3986());
            Assert.Equal(string.Empty, ((string)null).EncodeRfc3986());
            // %2B decodes to a '+' that stays, and no '+' turns into a space.
            Assert.Equal("a b+\u00e9\u20ac", "a%20b%2B%C3%A9%E2%82%AC".DecodeRfc3986());
        }

        [Fact]
        public void MultipartBodyKeepsFileBytesInTheirPart()
        {
            string path = Path.GetTempFileName();
            // The content holds a zero byte, 0xFF and a CR LF, which a text decoding or a search
            // for line ends could alter.
            File.WriteAllBytes(path, new byte[] { 0x00, 0xFF, 0x0D, 0x0A, 0x41 });
            var parameters = new Parameters();
            parameters.AddParameter(new Parameter("id", "5"));
            parameters.AddParameter(new FileParameter("file", "report.bin", "application/octet-stream", path));
            parameters.AddParameter(new Parameter("description", null));

            string body = Encoding.GetEncoding(28591).GetString(parameters.GetMultiPartFormData("BOUNDARY"));

            Assert.True(parameters.RequiresMultiPartEncoding);
            // The file bytes are expected unchanged between the blank line after the part headers
            // and the CR LF before the next boundary.
            Assert.Contains("--BOUNDARY\r\nContent-Disposition: form-data; name=\"file\"; filename=\"report.bin\";\r\n" +
                "Content-Type: application/octet-stream\r\n\r\n\u0000\u00ff\r\nA\r\n--BOUNDARY", body);
            Assert.Contains("--BOUNDARY\r\nContent-Disposition: form-data; name=\"id\"\r\n\r\n5\r\n", body);
            // A null value is expected as an empty part: the blank line after the headers is
            // followed directly by the closing CR LF.
            Assert.Contains("name=\"description\"\r\n\r\n\r\n", body);
            Assert.EndsWith("\r\n--BOUNDARY--\r\n", body);
            // A clone, as signing takes one, still leaves the file out of the query string.
            Assert.Equal("description=&id=5", parameters.Clone().CreateQueryString(true));
        }
    }
}
