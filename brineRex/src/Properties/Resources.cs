using System;
using System.Drawing;
using System.IO;

namespace brineRex.Properties
{
    /// <summary>
    /// The editor's images and files. The scene tree icons are blank placeholders; NULLdds is a
    /// minimal valid DDS texture (1x1, 32-bit, one white pixel).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap NullNode { get { return new Bitmap(16, 16); } }

        internal static Bitmap MeshNode { get { return new Bitmap(16, 16); } }

        internal static Bitmap SMeshParent { get { return new Bitmap(16, 16); } }

        internal static Bitmap MeshParent { get { return new Bitmap(16, 16); } }

        internal static Bitmap SMeshNode { get { return new Bitmap(16, 16); } }

        internal static byte[] NULLdds
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ms);
                w.Write(0x20534444);            // "DDS "
                w.Write(124);                   // header size
                w.Write(0x100F);                // caps, height, width, pitch, pixel format
                w.Write(1);                     // height
                w.Write(1);                     // width
                w.Write(4);                     // pitch
                w.Write(new byte[4 * 13]);      // depth, mip count, reserved
                w.Write(32);                    // pixel format size
                w.Write(0x41);                  // RGB with alpha
                w.Write(0);                     // fourCC
                w.Write(32);                    // bits per pixel
                w.Write(0x00FF0000);
                w.Write(0x0000FF00);
                w.Write(0x000000FF);
                w.Write(unchecked((int)0xFF000000));
                w.Write(0x1000);                // caps: texture
                w.Write(new byte[4 * 4]);       // caps2..4, reserved
                w.Write(-1);                    // the pixel
                return ms.ToArray();
            }
        }
    }
}
