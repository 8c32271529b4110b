using System;

namespace DSPUtility
{
    /// <summary>
    /// Sample conversions for PCM audio. Normalised samples run from -1 to 1.
    /// </summary>
    public static class AudioUtil
    {
        /// <summary>
        /// Little-endian PCM bytes (8-bit unsigned, 16-bit or 32-bit signed) as normalised samples;
        /// e.g. the 16-bit sample 0x4000 gives 0.5.
        /// </summary>
        public static float[] RawToNorm(byte[] data, int bitsPerSample)
        {
            int bytesPerSample = bitsPerSample / 8;
            float[] samples = new float[data.Length / bytesPerSample];
            for (int i = 0; i < samples.Length; i++)
            {
                int offset = i * bytesPerSample;
                switch (bitsPerSample)
                {
                    case 8:
                        samples[i] = (data[offset] - 128) / 128f;
                        break;
                    case 16:
                        samples[i] = BitConverter.ToInt16(data, offset) / 32768f;
                        break;
                    case 32:
                        samples[i] = BitConverter.ToInt32(data, offset) / 2147483648f;
                        break;
                    default:
                        throw new ArgumentException("Unsupported bits per sample: " + bitsPerSample);
                }
            }
            return samples;
        }

        /// <summary>
        /// Each sample times multiplier, in a new array.
        /// </summary>
        public static float[] ScaleAudio(float[] samples, float multiplier)
        {
            float[] scaled = new float[samples.Length];
            for (int i = 0; i < samples.Length; i++)
            {
                scaled[i] = samples[i] * multiplier;
            }
            return scaled;
        }

        /// <summary>
        /// The samples held to -1..1, in a new array.
        /// </summary>
        public static float[] Clamp(float[] samples)
        {
            float[] clamped = new float[samples.Length];
            for (int i = 0; i < samples.Length; i++)
            {
                clamped[i] = Math.Max(-1f, Math.Min(1f, samples[i]));
            }
            return clamped;
        }
    }
}
