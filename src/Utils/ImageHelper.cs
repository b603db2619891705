using Avalonia.Media.Imaging;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace demo_trade.Utils;

public static class ImageHelper
{
    public static async Task<Bitmap?> LoadFromRemoteByName(string imageName)
    {
        // Blank names load the image named default.png.
        if (string.IsNullOrWhiteSpace(imageName))
            imageName = "default.png";

        using HttpClient httpClient = new HttpClient();
        try
        {
            HttpResponseMessage response = await httpClient.GetAsync($"{BASE_URL}/{imageName}");
            byte[] data = await response.Content.ReadAsByteArrayAsync();
            using Bitmap bitmap = new Bitmap(new MemoryStream(data));
            // Saves a copy under the same file name in the working directory before returning a
            // second bitmap from the same bytes; a copy that can't be written leaves the picture shown.
            try
            {
                bitmap.Save(imageName);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
            }
            return new Bitmap(new MemoryStream(data));
        }
        catch (Exception)
        {
            return null;
        }

    }
    public static string BASE_URL = "http://localhost:5025/images";
}
