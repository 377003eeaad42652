// Stands in for the Unity engine: only the members the game's scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public enum AudioType { WAV = 20 }

    public sealed class AudioClip : Object
    {
        // Interleaved samples, -1..1.
        internal float[] data = new float[0];
        internal int channels;
        internal int frequency;

        public AudioDataLoadState loadState { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            Debug.Log("PlayOneShot " + clip.name);
        }
    }

    // Only local file:// URLs holding WAV data are supported; loading is synchronous.
    public class WWW
    {
        private readonly string url;

        public WWW(string url) { this.url = url; }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            string path = ToPath(url);
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(path);
            clip.loadState = AudioDataLoadState.Failed;
            try
            {
                if (ReadWav(File.ReadAllBytes(path), clip)) clip.loadState = AudioDataLoadState.Loaded;
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            catch (ArgumentException) { }
            return clip;
        }

        // "file://" + path and "file:///" + path both name the same file.
        private static string ToPath(string u)
        {
            string p = u.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? u.Substring(7) : u;
            while (p.StartsWith("//")) p = p.Substring(1);
            if (p.Length >= 3 && p[0] == '/' && p[2] == ':') p = p.Substring(1); // "/C:/..."
            return Uri.UnescapeDataString(p);
        }

        private static bool ReadWav(byte[] b, AudioClip clip)
        {
            if (b.Length < 12 || Tag(b, 0) != "RIFF" || Tag(b, 8) != "WAVE") return false;
            int format = 0, channels = 0, rate = 0, bits = 0, dataAt = -1, dataLen = 0;
            int p = 12;
            while (p + 8 <= b.Length)
            {
                string id = Tag(b, p);
                int len = BitConverter.ToInt32(b, p + 4);
                int body = p + 8;
                if (len < 0) return false;
                if (id == "fmt " && len >= 16 && body + 16 <= b.Length)
                {
                    format = BitConverter.ToUInt16(b, body);
                    channels = BitConverter.ToUInt16(b, body + 2);
                    rate = BitConverter.ToInt32(b, body + 4);
                    bits = BitConverter.ToUInt16(b, body + 14);
                }
                else if (id == "data")
                {
                    dataAt = body;
                    dataLen = (int)Math.Min((long)len, b.Length - body); // tolerate a short file
                }
                p = (int)Math.Min((long)body + len + (len & 1), int.MaxValue);
            }
            if (dataAt < 0 || channels <= 0 || rate <= 0 || format != 1 || (bits != 8 && bits != 16)) return false;

            int bytes = bits / 8;
            int count = dataLen / bytes;
            float[] data = new float[count - count % channels];
            for (int i = 0; i < data.Length; i++)
            {
                int at = dataAt + i * bytes;
                data[i] = bits == 8 ? (b[at] - 128) / 128f : BitConverter.ToInt16(b, at) / 32768f;
            }
            clip.data = data;
            clip.channels = channels;
            clip.frequency = rate;
            return true;
        }

        private static string Tag(byte[] b, int at)
        {
            return at + 4 <= b.Length ? System.Text.Encoding.ASCII.GetString(b, at, 4) : "";
        }
    }
}
