/*
 * ImageToBytes copies from the stream's current position, so starting at position 1 of bytes 1-4
 * yields 2, 3, 4.
 */
using System.IO;
using Xunit;
using XamarinApp.Utils;

namespace XamarinApp.Tests
{
    public class PhotoTests
    {
        [Fact]
        public void TakenPhotoIsCopiedFromTheStreamPosition()
        {
            var stream = new MemoryStream(new byte[] { 1, 2, 3, 4 });
            stream.Position = 1;
            Assert.Equal(new byte[] { 2, 3, 4 }, General.ImageToBytes(stream));
        }
    }
}
