// Stand-in for the XNA "Bloom Postprocess" sample (namespace BloomPostprocess): a renderer post-process.
// The component takes the settings and draws nothing extra.
using Microsoft.Xna.Framework;

namespace BloomPostprocess
{
    public class BloomComponent : DrawableGameComponent
    {
        public BloomSettings Settings = BloomSettings.PresetSettings[0];

        public BloomComponent(Game game) : base(game)
        {
        }
    }

    public class BloomSettings
    {
        public readonly string Name;

        public BloomSettings(string name)
        {
            Name = name;
        }

        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings("Default"),
            new BloomSettings("Soft"),
            new BloomSettings("Subtle"),
        };
    }
}
