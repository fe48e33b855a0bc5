/*
 * Plays sounds by type from a serialized list of SoundData through HApi.Gameplay.PlaySfx. A play
 * can be put off with a DOTween delayed call. PlaySound takes its pitch from the entry's pitch
 * sequence and can restart that sequence first. PlayPitchedSound uses the pitch the caller gives
 * instead. Both use the matched entry's volume. Both do nothing when no entry matches or no clip
 * is returned.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Sound
{
    public class SoundPlayer : MonoBehaviour
    {
        [SerializeField] private List<SoundData> sounds;

        public void PlaySound(SoundData.SoundTypeEnum type, bool resetPitch = false, float delay = 0f)
        {
            if (delay > 0f)
            {
                // The lookup and clip choice happen when the delayed call fires, not when it is
                // scheduled.
                DOVirtual.DelayedCall(delay, () => TryPlaySound(type, resetPitch));
            }
            else
            {
                TryPlaySound(type, resetPitch);
            }
        }

        private void TryPlaySound(SoundData.SoundTypeEnum type, bool resetPitch = false)
        {
            // Find returns the first entry of that type, so later duplicates are never played.
            var sound = sounds.Find(x => x.Type == type);
            
            if (sound != null)
            {
                var clip = sound.GetNextClip();
            
                if (clip != null)
                {
                    // The reset happens only once a clip exists, so a skipped play leaves the
                    // pitch position untouched.
                    if (resetPitch)
                    {
                        sound.ResetPitch();
                    }

                    var audioSource = HApi.Gameplay.PlaySfx(clip);
                    audioSource.pitch = sound.GetNextPitch();
                    audioSource.volume = sound.Volume;
                }
            }
        }
        
        public void PlayPitchedSound(SoundData.SoundTypeEnum type, float pitch, float delay = 0f)
        {
            if (delay > 0f)
            {
                DOVirtual.DelayedCall(delay, () => TryPlayPitchedSound(type, pitch));
            }
            else
            {
                TryPlayPitchedSound(type, pitch);
            }
        }

        private void TryPlayPitchedSound(SoundData.SoundTypeEnum type, float pitch)
        {
            var sound = sounds.Find(x => x.Type == type);
            
            if (sound != null)
            {
                // The clip sequence still advances here, even though the pitch sequence is not
                // used.
                var clip = sound.GetNextClip();
            
                if (clip != null)
                {
                    var audioSource = HApi.Gameplay.PlaySfx(clip);
                    audioSource.pitch = pitch;
                    audioSource.volume = sound.Volume;
                }
            }
        }
    }
}
