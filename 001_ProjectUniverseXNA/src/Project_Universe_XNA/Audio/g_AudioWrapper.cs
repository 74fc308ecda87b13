/*
 * Holds a single shared instance, reached through GET, that carries the game's AudioManager and
 * three background Cue slots. Initialise and Update only forward to that manager, so AudioManager
 * must be assigned before either is called.
 */
using Project_Universe_XNA.Audios;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Project_Universe_XNA.Audio
{
    class g_AudioWrapper
    {
        public AudioManager AudioManager;
     
        public Cue BackgroundSound;
        public Cue BackgroundSoundBlend;
        public Cue BackgroundSoundOther;
     
        private static readonly g_AudioWrapper Instance = new g_AudioWrapper();

        public static g_AudioWrapper GET
        {
            get { return Instance; }
        }


        public void Initialise()
        {
            AudioManager.Initialize();
        }

        public void Update(GameTime in_GameTime)
        {
            AudioManager.Update(in_GameTime);
        }
    }
}
