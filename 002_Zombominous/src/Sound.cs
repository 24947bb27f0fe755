using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Zombominous
{
    /// <summary>
    /// The game's one sound player. It holds the XACT engine, banks and effect category, and the
    /// background song. Callers set SoundName and then call PlaySound to play that cue.
    /// </summary>
    public class Sound
    {
        public string Name;
        //The cue PlaySound plays
        public string SoundName;

        public bool PlayBackgroundInLoop;
        public bool PlaySimultaniously;

        //XACT parts
        public AudioEngine SAudioEngine;
        public WaveBank SwaveBank;
        public SoundBank SsoundBank;
        public AudioCategory SmusicCategory;

        //The background song; BackGroundSong and mBackgroundMusic are the same song
        public Song mBackgroundMusic;
        public Song BackGroundSong
        {
            get { return mBackgroundMusic; }
            set { mBackgroundMusic = value; }
        }

        //Effect volume, 0..1
        float volume = 1.0f;

        public Sound(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The effect volume in 0..1, returned as it was set. Setting it sets the volume of the
        /// effect category, so every cue, playing or to come, follows it; for example, 0.5 plays
        /// effects at half strength. It starts at 1, and until it is first set the category keeps
        /// the volume it was given when the audio was loaded.
        /// </summary>
        public float Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                SmusicCategory.SetVolume(volume);
            }
        }

        /// <summary>
        /// Plays the cue named SoundName once. Cues play over each other.
        /// </summary>
        public void PlaySound()
        {
            // The engine finishes and frees cues that have ended.
            SAudioEngine.Update();
            SsoundBank.PlayCue(SoundName);
        }
    }
}
