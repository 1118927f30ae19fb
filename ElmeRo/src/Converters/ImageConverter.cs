using System.IO;
using System.Threading.Tasks;

namespace ElmeRo.Converters
{
    public static class ImageConverter
    {
        /// <summary>
        /// Reads the stream to its end into a byte array.
        /// </summary>
        public static async Task<byte[]> ReadFully(Stream input)
        {
            using (var memory = new MemoryStream())
            {
                await input.CopyToAsync(memory);
                return memory.ToArray();
            }
        }
    }
}
