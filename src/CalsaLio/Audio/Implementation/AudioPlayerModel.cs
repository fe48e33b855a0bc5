using System.Collections.Generic;
using CalsaLio.Audio.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// Plays through AudioSources on one object that survives scene loads: a free sfx source is
    /// reused, else one is added; music has its own looping source. Sources of a switched-off kind
    /// play muted. The framework's sounds are the clips at Resources "CalsaLio/Sfx/&lt;SfxType&gt;".
    /// </summary>
    [UsedImplicitly]
    public class AudioPlayerModel : IAudioPlayerModel
    {
        [Inject]
        private IAudioSettingsModel settings;

        private readonly List<AudioSource> sfxSources = new List<AudioSource>();
        private GameObject holder;
        private AudioSource musicSource;

        public AudioSource PlaySfx(AudioClip clip)
        {
            AudioSource source = sfxSources.Find(s => !s.isPlaying);
            if (source == null)
            {
                source = AddSource();
                sfxSources.Add(source);
            }

            source.pitch = 1f;
            source.volume = 1f;
            return Play(source, clip, settings.SfxEnabled);
        }

        public AudioSource PlaySfx(SfxType sfxType)
        {
            return PlaySfx(Resources.Load<AudioClip>("CalsaLio/Sfx/" + sfxType));
        }

        public AudioSource PlayMusic(AudioClip clip)
        {
            if (musicSource == null)
            {
                musicSource = AddSource();
                musicSource.loop = true;
            }

            return Play(musicSource, clip, settings.MusicEnabled);
        }

        private static AudioSource Play(AudioSource source, AudioClip clip, bool enabled)
        {
            source.clip = clip;
            source.mute = !enabled;
            source.Play();
            return source;
        }

        private AudioSource AddSource()
        {
            if (holder == null)
            {
                holder = new GameObject("AudioPlayer");
                Object.DontDestroyOnLoad(holder);
            }

            return holder.AddComponent<AudioSource>();
        }
    }
}
