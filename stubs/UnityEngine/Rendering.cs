// Stand-in for the Unity engine's rendering types. There is no renderer here: materials, lights,
// text meshes and textures only hold their values, and a screenshot is a blank PNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; }
    }

    public class Renderer : Component
    {
        Material shared;
        (Renderer owner, Material copy) own;

        public Material material
        {
            get
            {
                if (own.owner != (object)this || own.copy == null)
                    own = (this, new Material { name = shared?.name, color = shared == null ? default(Color) : shared.color });
                return own.copy;
            }
            set { shared = value; own = (this, value); }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class MeshFilter : Component { }

    public sealed class Light : Behaviour { }

    public sealed class Shader : Object { }

    public sealed class Sprite : Object { }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public enum TextureFormat { RGB24 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// ReadPixels copies nothing in this stub, unlike Unity, which reads screen pixels into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>
        /// Apply does nothing here, unlike Unity, which uploads the texture's pixel changes to the
        /// GPU.
        /// </summary>
        public void Apply() { }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int scale = Math.Max(1, superSize);
            // Writes a black PNG sized to the screen times superSize, where Unity would save the
            // rendered frame.
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), BlankPng(Screen.width * scale, Screen.height * scale));
        }

        // A black RGB image: the PNG signature, IHDR, one zlib-packed IDAT and IEND.
        static byte[] BlankPng(int width, int height)
        {
            var raw = new byte[(width * 3 + 1) * height];
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            header.Write(BigEndian(width));
            header.Write(BigEndian(height));
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] typed = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type).CopyTo(typed, 0);
            data.CopyTo(typed, 4);
            png.Write(BigEndian(data.Length));
            png.Write(typed);
            png.Write(BigEndian((int)Crc(typed)));
        }

        static uint Crc(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
