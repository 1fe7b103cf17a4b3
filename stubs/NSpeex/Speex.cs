// Stands in for NSpeex, the Speex voice codec: no compression is done. The encoder keeps the
// samples it is given and writes a key to them, sized one byte for every four samples as Speex
// narrowband roughly is; the decoder gives the kept samples back.
using System;
using System.Collections.Generic;

namespace NSpeex
{
    public enum BandMode
    {
        Narrow,
        Wide,
        UltraWide
    }

    internal static class SampleStore
    {
        internal static readonly Dictionary<int, short[]> Kept = new Dictionary<int, short[]>();
        internal static int LastKey;
    }

    public class SpeexEncoder
    {
        readonly BandMode m_mode;

        public SpeexEncoder(BandMode mode)
        {
            m_mode = mode;
        }

        /// <summary>Returns the number of bytes written to outBuf (at least 8), or 0 when they do not fit.</summary>
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outBuf, int outOffset, int outCount)
        {
            int size = Math.Max(8, (inCount + 3) / 4);
            if (size > outCount)
                return 0;
            short[] samples = new short[inCount];
            Array.Copy(inData, inOffset, samples, 0, inCount);
            int key;
            lock (SampleStore.Kept)
            {
                key = ++SampleStore.LastKey;
                SampleStore.Kept[key] = samples;
            }
            Array.Clear(outBuf, outOffset, size);
            BitConverter.GetBytes(key).CopyTo(outBuf, outOffset);
            BitConverter.GetBytes(inCount).CopyTo(outBuf, outOffset + 4);
            return size;
        }
    }

    public class SpeexDecoder
    {
        readonly BandMode m_mode;
        readonly bool m_enhanced;

        public SpeexDecoder(BandMode mode, bool enhanced)
        {
            m_mode = mode;
            m_enhanced = enhanced;
        }

        /// <summary>Writes the samples kept for this data to outData; returns how many (0 for unknown data, or silence with lost true).</summary>
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lost)
        {
            if (inCount < 8)
                return 0;
            int key = BitConverter.ToInt32(inData, inOffset);
            int count = BitConverter.ToInt32(inData, inOffset + 4);
            short[] samples;
            lock (SampleStore.Kept)
            {
                if (!SampleStore.Kept.TryGetValue(key, out samples))
                    return 0;
            }
            int n = Math.Min(Math.Min(count, samples.Length), outData.Length - outOffset);
            if (lost)
                Array.Clear(outData, outOffset, n);
            else
                Array.Copy(samples, 0, outData, outOffset, n);
            return n;
        }
    }
}
