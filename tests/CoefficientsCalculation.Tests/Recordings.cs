using System;
using System.IO;
using System.Linq;
using System.Text;

namespace CoefficientsCalculation.Tests
{
    /// <summary>
    /// Writes recordings by the layouts described in Model.readRptFile and readRpt2File: one
    /// sample a second from Start, values[channel][sample].
    /// </summary>
    static class Recordings
    {
        public const double Start = 45000;
        public const double Second = 1.0 / 86400;
        static readonly Encoding cp1251 = Encoding.GetEncoding(1251);

        public static string[] Names(int first, int count)
        {
            return Enumerable.Range(first, count).Select(i => "Канал " + i).ToArray();
        }

        public static double[][] Values(int channels, int samples, Func<int, int, double> value)
        {
            return Enumerable.Range(0, channels).Select(i => Enumerable.Range(0, samples).Select(k => value(i, k)).ToArray()).ToArray();
        }

        /// <summary>
        /// An .rpt file of channels 0 to 7 and its Ex twin of channels 8 to 15.
        /// </summary>
        public static void WritePair(string folder, string name, double[][] values)
        {
            WriteRpt(Path.Combine(folder, name), Names(0, 8), values.Take(8).ToArray());
            WriteRpt(Path.Combine(folder, "Ex" + name), Names(8, 8), values.Skip(8).ToArray());
        }

        /// <summary>
        /// .rpt: no steps, start and stop, the channel count, 320-byte channel records, then each
        /// channel's (time, value) pairs.
        /// </summary>
        public static void WriteRpt(string path, string[] names, double[][] values)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(0);
                writer.Write(Start);
                writer.Write(Start + Second * (values[0].Length - 1));
                writer.Write(names.Length);
                for (int i = 0; i < names.Length; i++)
                {
                    byte[] record = new byte[320];
                    record[0] = (byte)cp1251.GetBytes(names[i], 0, names[i].Length, record, 1);
                    BitConverter.GetBytes(values[i].Length).CopyTo(record, 312);
                    writer.Write(record);
                }
                foreach (double[] channel in values)
                {
                    for (int k = 0; k < channel.Length; k++)
                    {
                        writer.Write(Start + Second * k);
                        writer.Write(channel[k]);
                    }
                }
            }
        }

        /// <summary>
        /// .rpt2: a 301-byte header with the start date and the channel count, 69-byte channel
        /// records, then records of a time, a mask with every channel's bit and one single each.
        /// </summary>
        public static void WriteRpt2(string path, string[] names, double[][] values)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                byte[] header = new byte[301];
                BitConverter.GetBytes(Start).CopyTo(header, 292);
                header[300] = (byte)names.Length;
                writer.Write(header);
                foreach (string name in names)
                {
                    byte[] record = new byte[69];
                    record[0] = (byte)cp1251.GetBytes(name, 0, name.Length, record, 1);
                    writer.Write(record);
                }
                for (int k = 0; k < values[0].Length; k++)
                {
                    writer.Write(Start + Second * k);
                    writer.Write((uint)((1 << names.Length) - 1));
                    foreach (double[] channel in values)
                    {
                        writer.Write((float)channel[k]);
                    }
                }
            }
        }
    }
}
