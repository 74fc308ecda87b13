using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public class FPSDisplay : DrawableGameComponent
{
    #region Fields

    private SpriteBatch spriteBatch;
    private SpriteFont videoFont;

    private float elapsedTime;

    private float totalFrames;
    public float fps;

    private string fontName;

    private bool StartedUp;

    #endregion

    #region Properties

    /// <summary>
    /// The name of the video font as being used by the content manager.
    /// </summary>
    public string FontName
    {
        get
        {
            return fontName;
        }
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            fontName = value;

            if (spriteBatch != null)
            {
                videoFont = Game.Content.Load<SpriteFont>("Fonts\\" + fontName);
            }
        }
    }

    public Color Color
    {
        get { return textColor; }
        set { textColor = value; }
    }
    private Color textColor = Color.Black;


    #endregion

    #region Initialization
    /// <summary>
    /// Initialization code
    /// </summary>
    /// <param name="game"></param>
    public FPSDisplay(Game game)
        : base(game)
    {
        StartedUp = false;
    }

    /// <summary>
    /// Initialization code with show parameter
    /// </summary>
    /// <param name="game"></param>
    public FPSDisplay(Game game, bool show)
        : base(game)
    {
        this.Visible = show;

        StartedUp = false;
    }

    /// <summary>
    /// Initialization code with font name parameter
    /// </summary>
    /// <param name="game"></param>
    /// <param name="fontName"></param>
    public FPSDisplay(Game game, string fontName )
        : base(game)
    {
        this.fontName = fontName;
        StartedUp = false;
    }
    /// <summary>
    /// Initialization code with font name and show parameters
    /// </summary>
    /// <param name="game"></param>
    /// <param name="fontName"></param>
    /// <param name="show"></param>
    public FPSDisplay(Game game, string fontName, bool show )
        : base(game)
    {
        this.fontName = fontName;
        this.Visible = show;
        StartedUp = false;
    }
    #endregion

    #region XNA Methods

    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        StartedUp = true;
        if (!string.IsNullOrEmpty(fontName))
        {
            videoFont = Game.Content.Load<SpriteFont>("Fonts\\" + fontName);
        }
    }

    public override void Update(GameTime gameTime)
    {
        elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
        totalFrames++;

        //if framerate counter hasn't updated in a second, update
        //the value and reset the frame counter
        if (elapsedTime >= 1f)
        {
            fps = totalFrames;
            totalFrames = 0;
            elapsedTime = 0;
        }
    }

    public override void Draw(GameTime gameTime)
    {
        if (StartedUp == false)
        {
            LoadContent();
        }
        else
        {
            if (!string.IsNullOrEmpty(fontName))
            {
                float fpsz = fps;

                spriteBatch.Begin();
                spriteBatch.DrawString(videoFont, "FPS=" + fpsz, new Vector2(videoFont.LineSpacing), new Color(160, 160, 160), 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(videoFont, "FPS=" + fpsz, new Vector2(-1, -1) + new Vector2(videoFont.LineSpacing), textColor, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 0f);
                spriteBatch.End();
            }
        }
    }
    #endregion
}
