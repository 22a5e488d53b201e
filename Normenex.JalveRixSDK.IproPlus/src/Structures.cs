/*
 * The plain structures that the engine passes by value: rectangles, sizes and points in pixels,
 * the recognized characters of a page and the frames that the page layout found.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct IPRORECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct IPROSIZE
    {
        public int cx;
        public int cy;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct IPROPOINT
    {
        public int x;
        public int y;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct IPROCHARACTER
    {
        /// <summary>The recognized character as a UTF-16 code unit.</summary>
        public ushort code;
        /// <summary>The confidence of the recognition, 0 (sure) to 100.</summary>
        public ushort err;
        /// <summary>The index of the OCR zone that holds the character.</summary>
        public int zone;
        public IPRORECT rect;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct IPROFRAME
    {
        /// <summary>The bounding rectangle of the frame on the image.</summary>
        public IPRORECT rect;
        /// <summary>The zone type of the frame's content.</summary>
        public int type;
    }
}
