/*
 * Draws one menu sprite at a fixed offset inside a host window. The host passes its position
 * through Update, and then Render or RenderPlanetLand draws the sprite named by Sprite. Render
 * fetches that sprite from the menu sprite set under SubDirectory. RenderPlanetLand draws it from
 * the planet-land sprite sheet, centred on the computed point. ChangeMe swaps the picture without
 * rebuilding the box.
 */
namespace Project_Universe_XNA.Menu
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Project_Universe_XNA.Cameras;
    using Project_Universe_XNA.ContentLoader;
    using Project_Universe_XNA.Spritebooks;

    internal class ImageBox
    {
        String Sprite;
        String SubDirectory;
        readonly Vector2 Position;
        readonly Vector2 HostSize;
        /// <summary>
        /// Only the host position changes after construction, because the size and offset are
        /// fixed. Update must therefore be called whenever the host moves, or the sprite keeps
        /// drawing at the old place.
        /// </summary>
        Vector2 HostPosition;

        #region Public   : Converters&Constructors

        /// <summary>
        /// ImageBox
        /// </summary>
        /// <param name="in_HostPosition"></param>
        /// <param name="in_HostSize"></param>
        /// <param name="in_Position"></param>
        public ImageBox(Vector2 in_HostPosition, Vector2 in_HostSize, Vector2 in_Position)
        {
            this.Position = in_Position;
            this.HostPosition = in_HostPosition;
            this.HostSize = in_HostSize;
            // These defaults select the planet preview picture until a ChangeMe call replaces
            // them.
            this.Sprite = "PlanetPreview";
            this.SubDirectory = "PlanetLand";
        }

        #endregion

        public String GetSprite()
        {
            return this.Sprite;
        }

        #region Public   : Functions&Subs

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="in_HostPosition"></param>
        public void Update(Vector2 in_HostPosition)
        {
            this.HostPosition = in_HostPosition;
        }

        /// <summary>
        /// Render
        /// </summary>
        public void Render()
        {
            // The sprite is looked up by name on every call, so a ChangeMe takes effect on the
            // next Render. Host position, host size and this box's offset are all passed through
            // to the camera.
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.Sprite, this.SubDirectory), this.HostPosition, this.HostSize, this.Position, Color.White);
        }

        // For Planet Land
        /// <summary>
        /// RenderPlanetLand
        /// </summary>
        public void RenderPlanetLand()
        {
            // Get Sprite Information
            Rectangle sourceRectangle = g_ContentLoader.GET.PlanetLandSprites.SourceRectangle(this.Sprite);

            // Get ready to Render:
            Vector2 origin = new Vector2(sourceRectangle.Width / 2, sourceRectangle.Height / 2);

            // Get Position
            Vector2 Position = (this.HostPosition - (this.HostSize / 2f) + this.Position);

            // Render Sprite,
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetLandSprites.Texture,         // Sprite Texture
                Position,                                           // Vector2 Position
                sourceRectangle,                                    // Rectangle
                Color.White,                                        // Color
                0.0f,                                               // rotate
                origin,                                             // Origin
                1.0f,                                               //   scale
                SpriteEffects.None,                                 // Effects
                0.5f);                                          // Depth
        }
        #endregion


        #region Events   : Public
        /// <summary>
        /// Changes both the name and the folder. The folder is used only by Render;
        /// RenderPlanetLand looks the name up in the planet-land sheet and ignores it.
        /// </summary>
        public void ChangeMe(String in_NewSprite, String in_SubDirectory)
        {
            Sprite = in_NewSprite;
            SubDirectory = in_SubDirectory;
        }
        /// <summary>
        /// Keeps the current SubDirectory, so for Render the new name must exist in the same folder
        /// as the old one.
        /// </summary>
        public void ChangeMe(String in_NewSprite)
        {
            Sprite = in_NewSprite;
        }
        #endregion
    }
}
