// Stand-in for the Unity engine's yield instructions and WWW, which the coroutine runner in
// Engine waits on. WWW reads file:// and http(s):// addresses.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            download = url.StartsWith("file://")
                ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath))
                : client.GetByteArrayAsync(url);
        }

        public bool isDone { get { return download.IsCompleted; } }

        public string error
        {
            get { return download.IsFaulted ? download.Exception.GetBaseException().Message : null; }
        }

        public Texture2D texture
        {
            get
            {
                byte[] data = download.IsCompletedSuccessfully ? download.Result : new byte[0];
                // Reads only a PNG's width and height from its header and decodes no pixels, and
                // any other data gives an 8x8 texture, unlike Unity, which decodes the image.
                bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
                return png ? new Texture2D(Size(data, 16), Size(data, 20), TextureFormat.RGB24, false)
                           : new Texture2D(8, 8, TextureFormat.RGB24, false);
            }
        }

        static int Size(byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
    }
}
