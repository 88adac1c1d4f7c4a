using System;
using System.Diagnostics;
using System.IO;
using System.Media;

namespace BellaLin
{
    /// <summary>
    /// Plays a WAV file (the background music list) and tells its length and how far the
    /// playing has got.
    /// </summary>
    public class SoundTools
    {
        private SoundPlayer player;
        private readonly Stopwatch clock = new Stopwatch();
        private double length;

        /// <summary>Playing time of a WAV file in seconds; 0 when the file is no readable WAV.</summary>
        public double GetTime(string fileName)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    if (new string(reader.ReadChars(4)) != "RIFF")
                        return 0;
                    reader.ReadInt32();
                    if (new string(reader.ReadChars(4)) != "WAVE")
                        return 0;
                    int byteRate = 0;
                    while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                    {
                        string id = new string(reader.ReadChars(4));
                        uint size = reader.ReadUInt32();
                        if (id == "fmt ")
                        {
                            reader.ReadInt32();             // format, channels
                            reader.ReadInt32();             // sample rate
                            byteRate = reader.ReadInt32();
                            reader.BaseStream.Seek(size - 12, SeekOrigin.Current);
                        }
                        else if (id == "data")
                        {
                            return byteRate > 0 ? (double)size / byteRate : 0;
                        }
                        else
                        {
                            reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            return 0;
        }

        public void Play(string fileName)
        {
            length = GetTime(fileName);
            player = new SoundPlayer(fileName);
            try
            {
                player.Play();
            }
            catch (Exception)
            {
                // No sound device: the time still runs, so the list ends playing as it would.
            }
            clock.Restart();
        }

        public void Stop()
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
            clock.Stop();
        }

        /// <summary>Seconds played and the length; pos equals len once the end is reached.</summary>
        public void GetPosition(out double pos, out double len)
        {
            len = length;
            pos = Math.Min(clock.Elapsed.TotalSeconds, length);
        }
    }
}
