// Stand-in of Android's API (Xamarin.Android's Mono.Android): android.graphics.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    public sealed partial class Bitmap : Java.Lang.Object, Android.OS.IParcelable
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        internal Bitmap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Width { get; }
        public int Height { get; }
        /// <summary>
        /// Does nothing here, unlike Android, which frees the pixel memory.
        /// </summary>
        public void Recycle()
        {
        }
    }

    public partial class Shader : Java.Lang.Object
    {
        public sealed partial class TileMode : Java.Lang.Enum
        {
            public static TileMode Clamp { get; } = new TileMode();
            public static TileMode Repeat { get; } = new TileMode();
        }
    }

    public partial class Typeface : Java.Lang.Object
    {
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            // The path is ignored here and no asset is read.
            return new Typeface();
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
    }

    /// <summary>
    /// A bitmap read from a PNG stream; only its size is decoded (from the IHDR chunk).
    /// </summary>
    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Stream @is)
        {
            // Only the first 24 bytes are read: width and height are taken big-endian from bytes
            // 16 to 23, and the PNG signature and chunk type are not checked.
            byte[] header = new byte[24];
            int read = 0;
            while (read < header.Length)
            {
                int count = @is.Read(header, read, header.Length - read);
                if (count == 0)
                    throw new InvalidDataException("Not a PNG image.");
                read += count;
            }
            Bitmap = new Bitmap(ReadInt(header, 16), ReadInt(header, 20));
        }

        public Bitmap Bitmap { get; }

        public virtual void SetTileModeXY(Shader.TileMode xmode, Shader.TileMode ymode)
        {
        }

        static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
