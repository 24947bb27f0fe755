// Writes blank XACT placeholders (gameAudio.xgs, Wave Bank.xwb, Sound Bank.xsb) in the layout
// MonoGame 3.8.3's XACT readers (AudioEngine, WaveBank, SoundBank) parse: the given categories,
// one short silent PCM wave in an in-memory bank, and one simple cue for each name playing it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Placeholders
{
    public static class Xact
    {
        const string WaveBankName = "Wave Bank";
        const byte ZeroDecibels = 0xB4; // MonoGame maps this byte to about 0 dB (volume 1.003)
        const int SampleRate = 22050;
        const int SampleCount = 2205; // 0.1 s of 16-bit mono silence

        public static void Write(string contentDir, string[] categories, string[] cueNames)
        {
            string audioDir = Path.Combine(contentDir, "Audio");
            Directory.CreateDirectory(audioDir);

            int categoryIndex = Math.Max(0, Array.IndexOf(categories, "Default"));
            File.WriteAllBytes(Path.Combine(audioDir, "gameAudio.xgs"), GlobalSettings(categories));
            File.WriteAllBytes(Path.Combine(audioDir, "Wave Bank.xwb"), WaveBank());
            File.WriteAllBytes(Path.Combine(audioDir, "Sound Bank.xsb"), SoundBank(cueNames.Distinct().ToArray(), categoryIndex));
        }

        static byte[] GlobalSettings(string[] categories)
        {
            const int headerSize = 77;
            const int categorySize = 10;
            byte[] names = NullTerminated(categories);
            uint catsOffset = headerSize;
            uint catNamesOffset = catsOffset + (uint)(categories.Length * categorySize);
            uint end = catNamesOffset + (uint)names.Length;

            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(0x46534758u); // "XGSF"
            w.Write((ushort)0); // tool version
            w.Write((ushort)42); // format version
            w.Write((ushort)0); // crc
            w.Write(0u); // last modified low
            w.Write(0u); // last modified high
            w.Write((byte)0); // platform
            w.Write((ushort)categories.Length);
            w.Write((ushort)0); // variables
            w.Write((ushort)0);
            w.Write((ushort)0);
            w.Write((ushort)0); // rpc curves
            w.Write((ushort)0); // dsp presets
            w.Write((ushort)0); // dsp parameters
            w.Write(catsOffset);
            w.Write(end); // variables
            w.Write(0u);
            w.Write(0u); // category name index
            w.Write(0u);
            w.Write(0u); // variable name index
            w.Write(catNamesOffset);
            w.Write(end); // variable names
            w.Write(end); // rpc curves
            w.Write(end); // dsp presets
            w.Write(end); // dsp parameters

            foreach (string category in categories)
            {
                w.Write((byte)0xFF); // no instance limit
                w.Write((ushort)0); // fade in, ms
                w.Write((ushort)0); // fade out, ms
                w.Write((byte)0); // instance flags
                w.Write((ushort)0);
                w.Write(ZeroDecibels); // volume
                w.Write((byte)0x02); // public
            }
            w.Write(names);
            w.Flush();
            return stream.ToArray();
        }

        static byte[] WaveBank()
        {
            const int headerSize = 52;
            const int bankDataSize = 84;
            const int entrySize = 24;
            int dataLength = SampleCount * 2;
            int entriesOffset = headerSize + bankDataSize;
            int dataOffset = entriesOffset + entrySize;
            // PCM (0), 1 channel, 22050 Hz, block align 2, 16-bit.
            int format = (1 << 2) | (SampleRate << 5) | (2 << 23) | (1 << 31);

            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes("WBND"));
            w.Write(46); // version
            w.Write(44); // header version
            w.Write(headerSize); w.Write(bankDataSize); // bank data
            w.Write(entriesOffset); w.Write(entrySize); // entry metadata
            w.Write(0); w.Write(0); // seek tables
            w.Write(0); w.Write(0); // entry names
            w.Write(dataOffset); w.Write(dataLength); // wave data

            w.Write(0); // flags: in-memory, no names, not compact
            w.Write(1); // entry count
            w.Write(Fixed(WaveBankName, 64));
            w.Write(entrySize);
            w.Write(0); // entry name size
            w.Write(1); // alignment

            w.Write(0); // flags and duration
            w.Write(format);
            w.Write(0); // offset in the wave data
            w.Write(dataLength);
            w.Write(0); // loop start
            w.Write(0); // loop length

            w.Write(new byte[dataLength]);
            w.Flush();
            return stream.ToArray();
        }

        static byte[] SoundBank(string[] cueNames, int categoryIndex)
        {
            const int headerSize = 74;
            const int cueSize = 5;
            byte[] names = NullTerminated(cueNames);
            uint waveBankNamesOffset = headerSize;
            uint cueNamesOffset = waveBankNamesOffset + 64;
            uint cuesOffset = cueNamesOffset + (uint)names.Length;
            uint soundOffset = cuesOffset + (uint)(cueNames.Length * cueSize);

            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(0x4B424453u); // "SDBK"
            w.Write((ushort)0); // tool version
            w.Write((ushort)43); // format version
            w.Write((ushort)0); // crc
            w.Write(0u); // last modified low
            w.Write(0u); // last modified high
            w.Write((byte)0); // platform
            w.Write((ushort)cueNames.Length); // simple cues
            w.Write((ushort)0); // complex cues
            w.Write((ushort)0);
            w.Write((ushort)cueNames.Length); // total cues
            w.Write((byte)1); // wave banks
            w.Write((ushort)1); // sounds
            w.Write((ushort)names.Length); // cue name table length
            w.Write((ushort)0);
            w.Write(cuesOffset); // simple cues
            w.Write(0u); // complex cues (none)
            w.Write(cueNamesOffset);
            w.Write(0u);
            w.Write(0u); // variation tables
            w.Write(0u);
            w.Write(waveBankNamesOffset);
            w.Write(0u); // cue name hash table
            w.Write(0u); // cue name hash values
            w.Write(soundOffset);

            w.Write(Fixed(WaveBankName, 64));
            w.Write(names);
            for (int i = 0; i < cueNames.Length; i++)
            {
                w.Write((byte)0); // flags
                w.Write(soundOffset);
            }

            // One simple sound: the silent wave, track 0 of wave bank 0.
            w.Write((byte)0); // flags: simple, no rpc, no dsp
            w.Write((ushort)categoryIndex);
            w.Write(ZeroDecibels); // volume
            w.Write((short)0); // pitch
            w.Write((byte)0); // priority
            w.Write((ushort)0); // filter
            w.Write((ushort)0); // track
            w.Write((byte)0); // wave bank
            w.Flush();
            return stream.ToArray();
        }

        static byte[] NullTerminated(string[] strings)
        {
            List<byte> bytes = new List<byte>();
            foreach (string s in strings)
            {
                bytes.AddRange(Encoding.UTF8.GetBytes(s));
                bytes.Add(0);
            }
            return bytes.ToArray();
        }

        static byte[] Fixed(string s, int length)
        {
            byte[] bytes = new byte[length];
            Encoding.ASCII.GetBytes(s, 0, s.Length, bytes, 0);
            return bytes;
        }
    }
}
