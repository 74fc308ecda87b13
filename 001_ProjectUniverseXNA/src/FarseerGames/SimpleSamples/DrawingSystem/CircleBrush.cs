/*
 * Draws a filled, bordered circle as a sprite. Load builds a texture once from the current radius
 * and colours through DrawingHelper.CreateCircleTexture. Draw stamps that texture centred on a
 * given position at the brush's layer depth. Load must run before Draw, because Draw reads the
 * texture's size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerGames.SimpleSamples.DrawingSystem
{
    public class CircleBrush
    {
        private Color _borderColor;
        private Texture2D _circleTexture;
        private Color _color = Color.Black;
        private float _layer;
        /// <summary>
        /// With the parameterless constructor the brush keeps these defaults: radius 5, black fill
        /// and a zero border colour.
        /// </summary>
        private int _radius = 5;

        public CircleBrush()
        {
        }

        public CircleBrush(int radius, Color color, Color borderColor)
        {
            _color = color;
            _borderColor = borderColor;
            _radius = radius;
        }

        public Color Color
        {
            set { _color = value; }
            get { return _color; }
        }

        public Color BorderColor
        {
            set { _borderColor = value; }
            get { return _borderColor; }
        }

        public int Radius
        {
            set { _radius = value; }
            get { return _radius; }
        }

        public float Layer
        {
            set { _layer = value; }
            get { return _layer; }
        }

        /// <summary>
        /// The texture is built only here, so changing Color, BorderColor or Radius afterwards has
        /// no effect on drawing until Load runs again.
        /// </summary>
        public void Load(GraphicsDevice graphicsDevice)
        {
            _circleTexture = DrawingHelper.CreateCircleTexture(graphicsDevice, _radius, _color, _borderColor);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The origin sits one pixel past the texture centre, so position marks the circle's
            // middle; a 12-pixel texture gets origin (7, 7). The white tint shows the baked
            // colours unchanged, with no rotation and a scale of 1.
            spriteBatch.Draw(_circleTexture,
                             position,
                             null,
                             Color.White,
                             0,
                             new Vector2(1 + _circleTexture.Width / 2f, 1 + _circleTexture.Height / 2),
                             1,
                             SpriteEffects.None,
                             _layer);
        }
    }
}
