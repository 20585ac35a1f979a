///////////////////////////////////////////////////////////////////////////////////////////////////
//
// ファイル名    : FontResolver.cs
// 概要          : PDF 出力のフォント解決。帳票が使う書体名（ＭＳ ゴシック、ＭＳ 明朝、OCRB…と、Mono が
//                 代わりに報告する IPAGothic・IPAexGothic・DejaVu Sans など）を IPA / IPAex フォント（.ttf）に割り当てます。
//                 等幅の名前（ＭＳ ゴシック、ＭＳ 明朝）は半角が全角の半分の IPA ゴシック・IPA 明朝（印刷クラスのバイト数の前提）、
//                 ほかの明朝系の名前は IPAex明朝、それ以外は IPAexゴシック。太字・斜体は字形の加工で表します。
//
///////////////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts;

namespace Hand.Fendevio.Hotei37.PDF
{
    /// <summary>
    /// PDFsharp のフォント解決（IPA / IPAex フォント）
    /// </summary>
    public class FontResolver : IFontResolver
    {
        /// <summary>
        /// These face names are also the keys of FontFiles and fontData, and GetFaceName returns
        /// only one of these four.
        /// </summary>
        private const string GothicFace = "IPAexGothic";
        private const string MinchoFace = "IPAexMincho";
        private const string FixedGothicFace = "IPAGothic";
        private const string FixedMinchoFace = "IPAMincho";

        /// <summary>
        /// フォントファイル（Debian の fonts-ipaexfont-gothic / fonts-ipaexfont-mincho / fonts-ipafont-gothic / fonts-ipafont-mincho）
        /// </summary>
        private static readonly Dictionary<string, string> FontFiles = new Dictionary<string, string>()
        {
            { GothicFace, "/usr/share/fonts/opentype/ipaexfont-gothic/ipaexg.ttf" },
            { MinchoFace, "/usr/share/fonts/opentype/ipaexfont-mincho/ipaexm.ttf" },
            { FixedGothicFace, "/usr/share/fonts/opentype/ipafont-gothic/ipag.ttf" },
            { FixedMinchoFace, "/usr/share/fonts/opentype/ipafont-mincho/ipam.ttf" },
        };

        /// <summary>
        /// 等幅の書体名（fonts.conf が IPAGothic / IPAMincho に割り当てる名前と、Mono が代わりに報告するその名前）
        /// </summary>
        private static readonly HashSet<string> FixedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ＭＳ ゴシック", "MS Gothic", "ＭＳ 明朝", "MS Mincho", FixedGothicFace, FixedMinchoFace, "IPAゴシック", "IPA明朝",
        };

        /// <summary>
        /// Holds font file bytes by face name and is shared by all instances; it is filled on the
        /// first GetFont for each face, and the lock in GetFont guards it.
        /// </summary>
        private static readonly Dictionary<string, byte[]> fontData = new Dictionary<string, byte[]>();

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Each family name maps to one of four single-file faces, so bold and italic are
            // passed on as flags for the glyphs to be simulated.
            return new FontResolverInfo(GetFaceName(familyName), isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (fontData)
            {
                byte[] data;
                // Each file is read once, and later calls return the same cached array.
                if (!fontData.TryGetValue(faceName, out data))
                {
                    string path;
                    // A face that is not in FontFiles, or a file that is missing, throws
                    // FileNotFoundException; for an unknown face the path is null.
                    if (!FontFiles.TryGetValue(faceName, out path) || !File.Exists(path))
                    {
                        throw new FileNotFoundException(string.Format("PDF出力のフォント（{0}）がありません。", faceName), path);
                    }
                    data = File.ReadAllBytes(path);
                    fontData[faceName] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// 書体名から使うフォントの名前を決めます。
        /// </summary>
        private static string GetFaceName(string familyName)
        {
            // A null name is treated as empty and ends up as IPAexGothic.
            string name = familyName ?? "";
            // Only an exact name, trimmed and compared ignoring case, picks a fixed-pitch face:
            // 'ＭＳ ゴシック' gives IPAGothic, but 'ＭＳ Ｐゴシック' gives IPAexGothic.
            bool isFixed = FixedNames.Contains(name.Trim());
            // Any Mincho-like name picks a Mincho face: 'ＭＳ 明朝' is in FixedNames and gives
            // IPAMincho, while 'DejaVu Serif' gives IPAexMincho.
            if (name.Contains("明朝") || name.IndexOf("Mincho", StringComparison.OrdinalIgnoreCase) >= 0
                || name.IndexOf("Serif", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("Ming", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return isFixed ? FixedMinchoFace : MinchoFace;
            }
            return isFixed ? FixedGothicFace : GothicFace;
        }

        /// <summary>
        /// 書体名のフォントで文字のグリフ番号を返します（cmap の表を引く）。ない文字は 0 です。
        /// </summary>
        public static int GetGlyphIndex(string familyName, int codePoint)
        {
            // Goes through GetFont, so the file is loaded and cached the same way as for PDF
            // output, and a missing file throws here as well.
            byte[] data = new FontResolver().GetFont(GetFaceName(familyName));
            // Without a cmap table no character can be mapped, so 0, the missing glyph, is
            // returned.
            int cmap = FindTable(data, "cmap");
            if (cmap < 0)
            {
                return 0;
            }
            // The cmap header has the table count at +2, followed by 8-byte records of platform,
            // encoding and a subtable offset counted from the start of cmap.
            int count = U16(data, cmap + 2);
            int format4 = -1;
            for (int i = 0; i < count; i++)
            {
                int platform = U16(data, cmap + 4 + i * 8);
                int encoding = U16(data, cmap + 6 + i * 8);
                int offset = cmap + (int)U32(data, cmap + 8 + i * 8);
                // A Windows full-Unicode format 12 subtable is used as soon as it is found, so it
                // wins over format 4 and also covers code points above 0xFFFF.
                if (platform == 3 && encoding == 10 && U16(data, offset) == 12)
                {
                    // 形式12: 連続する文字の範囲ごとに先頭のグリフ番号
                    long groups = U32(data, offset + 12);
                    for (long g = 0; g < groups; g++)
                    {
                        // After a 16-byte header each group takes 12 bytes (start, end, first
                        // glyph); a group 0x4E00–0x4E10 starting at glyph 500 maps 0x4E05 to 505.
                        int p = offset + 16 + (int)g * 12;
                        long start = U32(data, p), end = U32(data, p + 4);
                        if (codePoint >= start && codePoint <= end)
                        {
                            return (int)(U32(data, p + 8) + codePoint - start);
                        }
                    }
                    // The code point lies in no group, so the character is missing.
                    return 0;
                }
                if (platform == 3 && encoding == 1 && U16(data, offset) == 4)
                {
                    // The Windows BMP format 4 subtable is only remembered here, and it is used
                    // after the loop only if no format 12 subtable was found.
                    format4 = offset;
                }
            }
            // Format 4 covers only the BMP, so a character above 0xFFFF gives 0.
            if (format4 < 0 || codePoint > 0xFFFF)
            {
                return 0;
            }
            // 形式4: 区間ごとの差分または番号表
            int segX2 = U16(data, format4 + 6);
            int ends = format4 + 14;
            int starts = ends + segX2 + 2;
            int deltas = starts + segX2;
            int rangeOffsets = deltas + segX2;
            // Segments are sorted by end code, so the first end not below the code point marks the
            // only possible segment; s steps two bytes through each array.
            for (int s = 0; s < segX2; s += 2)
            {
                if (codePoint <= U16(data, ends + s))
                {
                    int start = U16(data, starts + s);
                    // A code point below this segment's start falls in a gap between segments.
                    if (codePoint < start)
                    {
                        return 0;
                    }
                    int delta = U16(data, deltas + s);
                    int rangeOffset = U16(data, rangeOffsets + s);
                    if (rangeOffset == 0)
                    {
                        // The delta is added modulo 65536: code 0x41 with delta 0xFFE3 gives
                        // 0x10024 & 0xFFFF = 0x24.
                        return (codePoint + delta) & 0xFFFF;
                    }
                    // The range offset counts from its own slot, so the glyph entry is at
                    // rangeOffsets + s + rangeOffset + 2 × (codePoint − start).
                    int glyph = U16(data, rangeOffsets + s + rangeOffset + (codePoint - start) * 2);
                    // A zero entry stays missing; any other entry still gets the delta added
                    // modulo 65536.
                    return glyph == 0 ? 0 : (glyph + delta) & 0xFFFF;
                }
            }
            return 0;
        }

        private static int FindTable(byte[] data, string tag)
        {
            // The table directory has numTables at byte 4, then 16-byte records from byte 12, each
            // with the 4-byte tag first and the table offset at +8.
            int numTables = U16(data, 4);
            for (int i = 0; i < numTables; i++)
            {
                int p = 12 + i * 16;
                if (data[p] == tag[0] && data[p + 1] == tag[1] && data[p + 2] == tag[2] && data[p + 3] == tag[3])
                {
                    return (int)U32(data, p + 8);
                }
            }
            // -1 tells the caller that the tag is absent.
            return -1;
        }

        private static int U16(byte[] data, int p)
        {
            // Font tables are big-endian, so the first byte is the high byte.
            return (data[p] << 8) | data[p + 1];
        }

        private static long U32(byte[] data, int p)
        {
            return ((long)data[p] << 24) | ((long)data[p + 1] << 16) | ((long)data[p + 2] << 8) | data[p + 3];
        }
    }
}
