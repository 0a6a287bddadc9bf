// Plain stand-in for the Unity engine's API (written from the game's callers):
// the small PNG writer/reader behind Texture2D.EncodeToPNG / LoadImage (not a Unity type).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    static class ImageCodec
    {
        static readonly byte[] s_sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] s_crc;

        static uint Crc(byte[] buf, int off, int len, uint c = 0xFFFFFFFF)
        {
            if (s_crc == null)
            {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++) { uint k = n; for (int i = 0; i < 8; i++) k = (k & 1) != 0 ? 0xEDB88320 ^ (k >> 1) : k >> 1; t[n] = k; }
                s_crc = t;
            }
            for (int i = 0; i < len; i++) c = s_crc[(c ^ buf[off + i]) & 0xFF] ^ (c >> 8);
            return c;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            WriteBE(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc(data, 0, data.Length, Crc(head, 4, 4)) ^ 0xFFFFFFFF;
            var tail = new byte[4]; WriteBE(tail, 0, crc); s.Write(tail, 0, 4);
        }
        static void WriteBE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static int ReadBE(byte[] b, int o) => (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];

        /// <summary>8-bit RGBA PNG; texture row 0 (bottom) becomes the image's last row.</summary>
        internal static byte[] EncodePng(int w, int h, Color32[] px)
        {
            var ms = new MemoryStream();
            ms.Write(s_sig, 0, 8);
            var ihdr = new byte[13]; WriteBE(ihdr, 0, (uint)w); WriteBE(ihdr, 4, (uint)h); ihdr[8] = 8; ihdr[9] = 6;
            WriteChunk(ms, "IHDR", ihdr);
            var raw = new byte[h * (w * 4 + 1)];
            for (int y = 0; y < h; y++)
            {
                int row = y * (w * 4 + 1), src = (h - 1 - y) * w;
                for (int x = 0; x < w; x++)
                {
                    var c = px[src + x]; int o = row + 1 + x * 4;
                    raw[o] = c.r; raw[o + 1] = c.g; raw[o + 2] = c.b; raw[o + 3] = c.a;
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) zs.Write(raw, 0, raw.Length);
            WriteChunk(ms, "IDAT", z.ToArray());
            WriteChunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        /// <summary>Reads a PNG's size; decodes the pixels of non-interlaced 8-bit grey/RGB/RGBA images (else pixels = null).</summary>
        internal static bool TryDecodePng(byte[] d, out int w, out int h, out Color32[] px)
        {
            w = h = 0; px = null;
            for (int i = 0; i < 8; i++) if (d[i] != s_sig[i]) return false;
            int depth = 0, ctype = 0, interlace = 0;
            var idat = new MemoryStream();
            for (int p = 8; p + 8 <= d.Length;)
            {
                int len = ReadBE(d, p);
                string type = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                if (len < 0 || p + 12 + len > d.Length) break;
                if (type == "IHDR") { w = ReadBE(d, p + 8); h = ReadBE(d, p + 12); depth = d[p + 16]; ctype = d[p + 17]; interlace = d[p + 20]; }
                else if (type == "IDAT") idat.Write(d, p + 8, len);
                else if (type == "IEND") break;
                p += 12 + len;
            }
            if (w <= 0 || h <= 0) return false;
            int ch = ctype == 0 ? 1 : ctype == 2 ? 3 : ctype == 4 ? 2 : ctype == 6 ? 4 : 0;
            if (depth != 8 || ch == 0 || interlace != 0) return true;
            try
            {
                idat.Position = 0;
                var raw = new MemoryStream();
                using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
                var b = raw.ToArray();
                int stride = w * ch;
                var cur = new byte[stride]; var prev = new byte[stride];
                var result = new Color32[w * h];
                for (int y = 0; y < h; y++)
                {
                    int off = y * (stride + 1); byte f = b[off];
                    for (int i = 0; i < stride; i++)
                    {
                        int a = i >= ch ? cur[i - ch] : 0, up = prev[i], c = i >= ch ? prev[i - ch] : 0, x = b[off + 1 + i];
                        switch (f)
                        {
                            case 1: x += a; break;
                            case 2: x += up; break;
                            case 3: x += (a + up) / 2; break;
                            case 4: { int pp = a + up - c, pa = Math.Abs(pp - a), pb = Math.Abs(pp - up), pc = Math.Abs(pp - c); x += pa <= pb && pa <= pc ? a : pb <= pc ? up : c; break; }
                        }
                        cur[i] = (byte)x;
                    }
                    int dst = (h - 1 - y) * w;
                    for (int xx = 0; xx < w; xx++)
                    {
                        int o = xx * ch;
                        result[dst + xx] = ch switch
                        {
                            1 => new Color32(cur[o], cur[o], cur[o], 255),
                            2 => new Color32(cur[o], cur[o], cur[o], cur[o + 1]),
                            3 => new Color32(cur[o], cur[o + 1], cur[o + 2], 255),
                            _ => new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]),
                        };
                    }
                    (cur, prev) = (prev, cur);
                }
                px = result;
            }
            catch (Exception) { px = null; }
            return true;
        }

        /// <summary>
        /// Only the frame size is read, and JPEG pixels are never decoded, unlike
        /// Texture2D.LoadImage in Unity, which decodes JPEG data.
        /// </summary>
        internal static bool TryReadJpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            for (int p = 2; p + 9 < d.Length;)
            {
                if (d[p] != 0xFF) { p++; continue; }
                byte m = d[p + 1];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    h = (d[p + 5] << 8) | d[p + 6]; w = (d[p + 7] << 8) | d[p + 8];
                    return w > 0 && h > 0;
                }
                p += 2 + ((d[p + 2] << 8) | d[p + 3]);
            }
            return false;
        }
    }
}
