/*
 * Stand-in for the OCR engine (a native COM server that these machines lack): the background zones
 * of a recognized page, one for each OCR zone, whose colour is the colour that most pixels of the
 * zone's rectangle have in the current image; and the characters of a page as an array.
 * Members that no job of the wrapper reaches answer E_NOTIMPL, as a COM server may.
 */
namespace StandIn.IproPlus
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal class BackgroundZone : IBackgroundZone
    {
        readonly IPRORECT rect;
        readonly uint color;

        public BackgroundZone(Bitmap image, IPRORECT rect)
        {
            this.rect = rect;
            Rectangle area = Rectangle.Intersect(Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom), new Rectangle(Point.Empty, image.Size));
            Color most = Enumerable.Range(area.Top, area.Height).SelectMany(y => Enumerable.Range(area.Left, area.Width).Select(x => image.GetPixel(x, y)))
                .GroupBy(pixel => pixel.ToArgb()).OrderByDescending(pixels => pixels.Count()).Select(pixels => pixels.First()).DefaultIfEmpty(Color.White).First();
            color = (uint)(most.R | most.G << 8 | most.B << 16);
        }

        IPRORECT IBackgroundZone.Rect { get { return rect; } }
        /// <summary>The colour as an RGB value: red in the low byte, then green, then blue.</summary>
        uint IBackgroundZone.Color { get { return color; } }
    }

    internal class BackgroundZones : IBackgroundZones
    {
        readonly List<BackgroundZone> items;

        public BackgroundZones(Page page)
        {
            items = new OCRZones(page).items.Select(zone => new BackgroundZone(page.CurrentImage, ((IOCRZone)zone).BoundingRect)).ToList();
        }

        /// <summary>
        /// The characters of a page or of one OCR zone, each with the index of the OCR zone whose
        /// rectangle holds it.
        /// </summary>
        internal static IPROCHARACTER[] CharacterArray(Page page, object zoneIndex, object cellNumber)
        {
            ICharacters characters = ((IPage)page).Characters(zoneIndex, cellNumber);
            List<IPRORECT> zones = new OCRZones(page).items.Select(zone => ((IOCRZone)zone).BoundingRect).ToList();
            return Enumerable.Range(0, characters.Count).Select(index => characters[index]).Select(character => new IPROCHARACTER
            {
                code = character.Code,
                err = (ushort)character.Confidence,
                rect = character.Rect,
                zone = zones.FindIndex(zone => zone.left <= character.Rect.left && zone.top <= character.Rect.top && zone.right >= character.Rect.right && zone.bottom >= character.Rect.bottom),
            }).ToArray();
        }

        IEnumerator IBackgroundZones.GetEnumerator() { return items.ToArray().GetEnumerator(); }
        IBackgroundZone IBackgroundZones.this[int Index] { get { return Com.Item(items, Index); } }
        int IBackgroundZones.Count { get { return items.Count; } }
    }
}
