// Stands in for the Unity engine: only the members the game's scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public enum AudioType { WAV = 20 }

    public sealed class AudioClip : Object
    {
        public AudioDataLoadState loadState { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        /// <summary>
        /// This only logs the clip's name, whereas Unity plays the clip through this source.
        /// </summary>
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

        /// <summary>
        /// The clip gets a name and a load state but no sample data, so it cannot be played. In
        /// Unity, a loaded clip holds the decoded audio.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            string path = ToPath(url);
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(path);
            clip.loadState = AudioDataLoadState.Failed;
            try
            {
                if (ReadWav(File.ReadAllBytes(path))) clip.loadState = AudioDataLoadState.Loaded;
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

        private static bool ReadWav(byte[] b)
        {
            if (b.Length < 12 || Tag(b, 0) != "RIFF" || Tag(b, 8) != "WAVE") return false;
            int format = 0, channels = 0, rate = 0, bits = 0, dataAt = -1;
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
                    dataAt = body;
                p = (int)Math.Min((long)body + len + (len & 1), int.MaxValue);
            }
            return dataAt >= 0 && channels > 0 && rate > 0 && format == 1 && (bits == 8 || bits == 16);
        }

        private static string Tag(byte[] b, int at)
        {
            return at + 4 <= b.Length ? System.Text.Encoding.ASCII.GetString(b, at, 4) : "";
        }
    }
}
