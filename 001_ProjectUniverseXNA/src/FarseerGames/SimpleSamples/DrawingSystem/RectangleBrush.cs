/*
 * Draws a filled, bordered rectangle as a sprite. Load builds a texture from the current width,
 * height and colours through DrawingHelper.CreateRectangleTexture. Draw stamps it centred on a
 * position at the brush's layer depth. Load must run before Draw because Draw reads the texture's
 * size, and property changes take effect only after Load runs again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerGames.SimpleSamples.DrawingSystem
{
    public class RectangleBrush
    {
        private Color _borderColor;
        private Color _color;
        private int _height;
        private float _layer;
        private Texture2D _rectangleTexture;
        /// <summary>
        /// The parameterless constructor leaves a width of 5, a height of 0 and a black fill, so
        /// Height needs setting before Load.
        /// </summary>
        private int _width = 5;

        public RectangleBrush()
        {
            _color = Color.Black;
        }

        public RectangleBrush(int width, int height, Color color, Color borderColor)
        {
            _color = Color.Black;
            _color = color;
            _borderColor = borderColor;
            _width = width;
            _height = height;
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

        public int Width
        {
            set { _width = value; }
            get { return _width; }
        }

        public int Height
        {
            set { _height = value; }
            get { return _height; }
        }

        public float Layer
        {
            set { _layer = value; }
            get { return _layer; }
        }

        /// <summary>
        /// The texture is built only here, from whatever Width, Height, Color and BorderColor hold
        /// at the time of the call.
        /// </summary>
        public void Load(GraphicsDevice graphicsDevice)
        {
            _rectangleTexture = DrawingHelper.CreateRectangleTexture(graphicsDevice,
                                                                     _width,
                                                                     _height,
                                                                     _color,
                                                                     _borderColor);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The origin sits one pixel past the centre so position marks the rectangle's middle;
            // a 20x10 texture gets origin (11, 6). The white tint keeps the baked colours, with no
            // rotation and a scale of 1.
            spriteBatch.Draw(_rectangleTexture,
                             position,
                             null,
                             Color.White,
                             0,
                             new Vector2(1 + _rectangleTexture.Width / 2f, 1 + _rectangleTexture.Height / 2),
                             1,
                             SpriteEffects.None,
                             _layer);
        }
    }
}
