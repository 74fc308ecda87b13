/*
 * Loads one XACT audio engine with two wave banks and seven sound banks, then plays cues from five
 * of those banks on request. Each Play3DCue overload takes a Cue3D wrapper from a pool or makes a
 * new one, fetches the cue by the enum value's name, starts it and tracks it in the active list.
 * Update, once per frame, returns the wrappers of stopped cues to the pool, clears the per-frame
 * ship and weapon limit and pumps the engine. Initialize must run before any play call, because
 * every bank field is null until then.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Audio3D;

namespace Project_Universe_XNA.Audios
{
    public class AudioManager : GameComponent
    {
        /// <summary>
        /// Created first in Initialize because every wave bank and sound bank constructor takes it.
        /// </summary>
        AudioEngine AudioEngine;
        WaveBank Memory;
        WaveBank Streaming;
        SoundBank WeaponBank;
        SoundBank ShipBank;
        SoundBank MenuBank;
        SoundBank QuickmodBank;
        SoundBank ExplosionBank;
        SoundBank OtherBank;
        SoundBank MusicBank;
        readonly AudioListener mListener = new AudioListener();
        readonly AudioEmitter Emitter = new AudioEmitter();
        /// <summary>
        /// Cues that were started and have not yet been seen stopped; only Update removes entries.
        /// </summary>
        readonly List<Cue3D> IsActiveCues = new List<Cue3D>();
        /// <summary>
        /// Spare wrappers whose cues have already been disposed, reused by the play methods so a
        /// new wrapper is not allocated for each sound.
        /// </summary>
        readonly Stack<Cue3D> CuePool = new Stack<Cue3D>();
        Audio3D.IAudioEmitter emitter;
        /// <summary>
        /// Set by the ship or weapon overload and cleared at the start of each Update, so at most
        /// one cue from those two banks together starts per frame.
        /// </summary>
        bool NoisePlayed;

        public AudioListener Listener
        {
            get { return mListener; }
        }

        public AudioManager(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            AudioEngine = new AudioEngine("Content/Audio/Project Universe.xgs");
            Memory = new WaveBank(AudioEngine, "Content/Audio/Memory Wavebank.xwb");
            Streaming = new WaveBank(AudioEngine, "Content/Audio/Streaming Wavebank.xwb");
            WeaponBank = new SoundBank(AudioEngine, "Content/Audio/Weapons.xsb");
            ShipBank = new SoundBank(AudioEngine, "Content/Audio/Ship.xsb");
            MenuBank = new SoundBank(AudioEngine, "Content/Audio/Menu.xsb");
            QuickmodBank = new SoundBank(AudioEngine, "Content/Audio/Quickmod.xsb");
            ExplosionBank = new SoundBank(AudioEngine, "Content/Audio/Explosions.xsb");
            OtherBank = new SoundBank(AudioEngine, "Content/Audio/Other.xsb");
            MusicBank = new SoundBank(AudioEngine, "Content/Audio/Songs.xsb");
            emitter = new Audio3D.IAudioEmitter();
            base.Initialize();

        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only a managed dispose releases the banks: sound banks go first, then wave
                // banks, then the engine they were all built on. The finally block still runs the
                // base cleanup if one of these throws.
                if (disposing)
                {
                    MusicBank.Dispose();
                    OtherBank.Dispose();
                    ExplosionBank.Dispose();
                    QuickmodBank.Dispose();
                    MenuBank.Dispose();
                    ShipBank.Dispose();
                    WeaponBank.Dispose();
                    Memory.Dispose();
                    Streaming.Dispose();
                    AudioEngine.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override void Update(GameTime gameTime)
        {
            NoisePlayed = false;
            this.emitter.Position.X = 0;
            this.emitter.Position.Y = 0;
            this.emitter.Position.Z = 0;

            // The index only advances when nothing is removed, because RemoveAt shifts the next
            // entry into slot i; with stopped cues at 0 and 1, both are removed while i stays 0.
            for (int i = 0; i < IsActiveCues.Count; )
            {
                Cue3D cue3D = IsActiveCues[i];
                if (cue3D.Cue.IsStopped)
                {
                    // The cue itself is disposed here, but its wrapper is kept for the next play
                    // call.
                    cue3D.Cue.Dispose();
                    CuePool.Push(cue3D);
                    IsActiveCues.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // XACT only advances cue playback and status, including the IsStopped checked above,
            // when the engine is updated, so this must run every frame.
            AudioEngine.Update();
            base.Update(gameTime);
        }

        public Microsoft.Xna.Framework.Audio.Cue Play3DCue(e_SoundsMenu cueName)
        {
            Cue3D cue3D;
            if (CuePool.Count > 0)
            {
                cue3D = CuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }
            // Looks the cue up by the enum member's name, so cue names in the bank must match
            // those names exactly; the other overloads rely on the same rule.
            cue3D.Cue = MenuBank.GetCue(cueName.ToString());
            cue3D.Emitter = this.emitter;
            cue3D.Cue.Play();
            IsActiveCues.Add(cue3D);
            return cue3D.Cue;
        }

        public Microsoft.Xna.Framework.Audio.Cue Play3DCue(e_SoundsMusic  cueName)
        {
            Cue3D cue3D;
            if (CuePool.Count > 0)
            {
                cue3D = CuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }
            cue3D.Cue = MusicBank.GetCue(cueName.ToString());
            cue3D.Emitter = this.emitter;
            cue3D.Cue.Play();
            IsActiveCues.Add(cue3D);
            return cue3D.Cue;
        }

        public Microsoft.Xna.Framework.Audio.Cue Play3DCue(e_SoundsExplosion cueName)
        {
            Cue3D cue3D;
            if (CuePool.Count > 0)
            {
                cue3D = CuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }
            cue3D.Cue = ExplosionBank.GetCue(cueName.ToString());
            cue3D.Emitter = this.emitter;
            cue3D.Cue.Play();
            // Only Explosion02 is turned down, by setting the cue's Volume variable after playback
            // has started.
            if (cueName == e_SoundsExplosion.Explosion02)
            {
                cue3D.Cue.SetVariable("Volume", -15);
            }
            IsActiveCues.Add(cue3D);
            return cue3D.Cue;
        }

        public Microsoft.Xna.Framework.Audio.Cue Play3DCue(e_SoundsShip cueName)
        {
            // Returns null instead of a cue when a ship or weapon sound has already started this
            // frame, so callers must check the result before using it.
            if (NoisePlayed)
            {
                return null;
            }
            NoisePlayed = true;
            Cue3D cue3D;
            if (CuePool.Count > 0)
            {
                cue3D = CuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }
            cue3D.Cue = ShipBank.GetCue(cueName.ToString());
            cue3D.Emitter = this.emitter;
            cue3D.Cue.Play();
            IsActiveCues.Add(cue3D);
            return cue3D.Cue;
        }

        public Microsoft.Xna.Framework.Audio.Cue Play3DCue(e_SoundsWeapon cueName)
        {
            if (NoisePlayed)
            {
                return null;
            }
            NoisePlayed = true;
            Cue3D cue3D;
            if (CuePool.Count > 0)
            {
                cue3D = CuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }
            cue3D.Cue = WeaponBank.GetCue(cueName.ToString());
            cue3D.Emitter = this.emitter;
            cue3D.Cue.Play();
            IsActiveCues.Add(cue3D);
            return cue3D.Cue;
        }

        private class Cue3D
        {
            public Cue Cue;
            public IAudioEmitter Emitter;
        }
    }
}
