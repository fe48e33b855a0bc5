// Stand-in for UnityEngine.Texture2D and TextureFormat (Unity engine): a blank image that keeps no pixels.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture2D : Texture
    {
        private Texture2D()
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
        }

        /// <summary>Reads the screen into the texture; the stand-in has no screen image, so this does nothing.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        /// <summary>No pixels are kept, so the encoding is empty.</summary>
        public byte[] EncodeToPNG() => new byte[0];
    }
}
