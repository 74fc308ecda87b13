// Stand-in for SpriteSheetRuntime (the sprite sheet of the XNA "SpriteSheet" sample the game was built with):
// one texture holding many sprites, found by name or by index. Written by SpriteSheetWriter in ContentPipeline/.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    public class SpriteSheet
    {
        public Texture2D Texture;
        List<Rectangle> spriteRectangles;
        Dictionary<string, int> spriteNames;

        public SpriteSheet(Texture2D texture, List<Rectangle> rectangles, Dictionary<string, int> names)
        {
            Texture = texture;
            spriteRectangles = rectangles;
            spriteNames = names;
        }

        public Rectangle SourceRectangle(int spriteIndex)
        {
            return spriteRectangles[spriteIndex];
        }

        public Rectangle SourceRectangle(string spriteName)
        {
            return spriteRectangles[spriteNames[spriteName]];
        }
    }

    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            Texture2D texture = input.ReadObject<Texture2D>();
            int count = input.ReadInt32();
            List<Rectangle> rectangles = new List<Rectangle>();
            Dictionary<string, int> names = new Dictionary<string, int>();
            for (int i = 0; i < count; i++)
            {
                names[input.ReadString()] = i;
                rectangles.Add(new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32()));
            }
            return new SpriteSheet(texture, rectangles, names);
        }
    }
}
