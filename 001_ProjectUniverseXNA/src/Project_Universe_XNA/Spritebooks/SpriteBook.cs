// A sprite book: the loaded sprites of one group (bullets, particles, menu ...), kept by the hash of their name; g_ContentLoader fills and reads it.
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Universe_XNA.Spritebooks
{
    class SpriteBook
    {
        /// <summary>
        /// The content folder the book loads from.
        /// </summary>
        public readonly string str_DirectoryPrefix;

        /// <summary>
        /// The loaded sprites, keyed by the hash code of the sprite name.
        /// </summary>
        public readonly Dictionary<int, Texture2D> MySprites;

        public SpriteBook(string in_DirectoryPrefix)
        {
            str_DirectoryPrefix = in_DirectoryPrefix;
            MySprites = new Dictionary<int, Texture2D>();
        }

        /// <summary>
        /// Is the sprite in the book?
        /// </summary>
        public bool CheckSprite(string in_SpriteName)
        {
            return MySprites.ContainsKey(in_SpriteName.GetHashCode());
        }

        /// <summary>
        /// Forget every sprite in the book.
        /// </summary>
        public void PurgeBook()
        {
            MySprites.Clear();
        }
    }
}
