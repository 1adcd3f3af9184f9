// Stand-in for Plugin.SimpleAudioPlayer (not served here): it keeps the loaded sound and
// counts plays, with no speaker to play it on.
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        bool Load(Stream audioStream);
        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer Current { get; } = new Player();

        class Player : ISimpleAudioPlayer
        {
            Stream sound;
            public int Plays { get; private set; }
            public bool Load(Stream audioStream) { sound = audioStream; return sound != null; }
            public void Play() { if (sound != null) Plays++; }
        }
    }
}
