/*
 * Converts Unity audio clips to and from a length-prefixed Speex byte packet, and trims or times
 * recorded voice. Encoding turns float samples into 16-bit PCM, runs it through the shared
 * narrowband encoder and writes the encoded size as four BitConverter bytes in front of the
 * payload. Decoding reads that prefix, decodes that many bytes, scales the PCM back to floats and
 * fills a newly created clip. The encoder and decoder are static, so every call shares their
 * state.
 */
using System;
using UnityEngine;
public class AudioClipConverter
{
    private static NSpeex.SpeexEncoder speexEnc = new NSpeex.SpeexEncoder(NSpeex.BandMode.Narrow);
    private static NSpeex.SpeexDecoder speexDec = new NSpeex.SpeexDecoder(NSpeex.BandMode.Narrow, true);
    public static byte[] AudioClipToBytes(AudioClip clip)
    {
        float[] data = new float[clip.samples];
        
        clip.GetData(data, 0);
        
        return AudioClipToBytes(data);
    }
    public static byte[] AudioClipToBytes(float[] data)
    {
        short[] shortData = new short[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            // Scales to the 16-bit range and clamps it: 0.5 gives 16383, while 1.2 gives 39320,
            // which is clamped to 32767.
            shortData[i] = (short)Mathf.Clamp((int)(data[i] * short.MaxValue), short.MinValue, short.MaxValue);
        }
        // The first four bytes are kept for the size header. The rest, one byte per input sample,
        // is the room the encoder may write into. The packet is then cut down to size + 4 bytes.
        byte[] output = new byte[data.Length + 4];
        int size = speexEnc.Encode(shortData, 0, shortData.Length, output, 4, output.Length - 4);
        byte[] length = BitConverter.GetBytes(size);
        for (int i = 0; i < 4; i++)
        {
            output[i] = length[i];
        }
        byte[] bytes = new Byte[size + 4];
        Array.Copy(output, 0, bytes, 0, size + 4);
        return bytes;
    }
    public static AudioClip BytesToAudioClip(byte[] data, float length = -1, int channels = 1, int frequency = 8000, bool threedimensional = false, float gain = 1)
    {
        float[] floatData = Decompress(data, channels, frequency);
        AudioClip audioClip;
        // With length -1 the sample count comes from the decoded data. Otherwise it is frequency *
        // length / channels, so 8000 Hz, 2.5 s and mono give 20000 samples.
        if (length == -1)
        {
            audioClip = AudioClip.Create("clip", floatData.Length / channels, channels, frequency, threedimensional, false);
        }
        else
        {
            audioClip = AudioClip.Create("clip", (int)(frequency * length / channels), channels, frequency, threedimensional, false);
        }
        audioClip.SetData(floatData, 0);
        return audioClip;
    }
    private static float[] Decompress(byte[] data, int channels, int frequency)
    {
        // Holds ten seconds per channel: 80000 shorts for 8000 Hz mono.
        short[] decData = new short[channels * 10 * frequency];
        byte[] length = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            length[i] = data[i];
        }
        // BitConverter uses host byte order, the same order AudioClipToBytes wrote the prefix in
        // on that platform.
        int size = BitConverter.ToInt32(length, 0);
        int decSize = speexDec.Decode(data, 4, size, decData, 0, false);

        float[] f = new float[decSize];
        for (int i = 0; i < decSize; i++)
        {
            f[i] = decData[i] / (float)short.MaxValue;
        }
        return f;
    }

    public static float[] Trim(AudioClip audioClip, float costTime)
    {
        // Rounds up to whole seconds, so 2.3 becomes 3. A zero or negative cost time returns null.
        int s_curSecond = Mathf.CeilToInt(costTime);
        if (s_curSecond > 0)
        {
            float frequency = audioClip.samples / audioClip.length;

            float[] floatData = new float[audioClip.samples];

            audioClip.GetData(floatData, 0);
            // The rate is derived from the clip itself. At 8000 samples per second, 3 s keeps
            // 24000 samples, capped at the clip's sample count.
            int length = Mathf.Min(Mathf.CeilToInt(frequency * s_curSecond), floatData.Length);
            float[] d = new float[length];
            Array.Copy(floatData, d, length);

            return d;
        }
        return null;
    }
    public static int getTime(byte[] datas,int frequency = 8000)
    {
        int time = 0;
        // Counts four samples per payload byte, then divides by frequency rounding half up: 5004
        // bytes give 20000, which is 2 with remainder 4000, not below 4000, so 3.
        int intData = (datas.Length - 4) * 4;
        //修正格式化int导致的0.5秒的丢失
        time =  intData/frequency + (intData%frequency<frequency/2?0:1);
        return time;
    }
}
