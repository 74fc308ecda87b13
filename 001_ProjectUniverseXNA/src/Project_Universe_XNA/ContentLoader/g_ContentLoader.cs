namespace Project_Universe_XNA.ContentLoader
{
    using System;

    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using Project_Universe_XNA.Spritebooks;

    using SpriteSheetRuntime;

    using Trace = System.Diagnostics.Trace;

    internal class g_ContentLoader
    {
        #region Singleton

        private static readonly g_ContentLoader Instance = new g_ContentLoader();

        #endregion

        #region Public Fields

        /// <summary>
        /// The Sprite Content Manager.
        /// </summary>
        public ContentManager SpriteContentManager;

        /// <summary>
        /// The XML Content Manager.
        /// </summary>
        public ContentManager XMLContentManager;

        /// <summary>
        /// The bullet sprite book.
        /// </summary>
        private SpriteBook BulletSpriteBook;

        /// <summary>
        /// The particle sprite book.
        /// </summary>
        private SpriteBook ParticleSpriteBook;

        /// <summary>
        /// The menu sprite book.
        /// </summary>
        private SpriteBook MenuSpriteBook;

        /// <summary>
        /// The effects sprite book.
        /// </summary>
        private SpriteBook EffectsSpriteBook;

        /// <summary>
        /// The debug sprite book.
        /// </summary>
        private SpriteBook DebugSpriteBook;

        public SpriteSheet ShipSprites;

        /// <summary>
        /// The Planet Sprites
        /// </summary>
        public SpriteSheet PlanetSprites;

        public SpriteSheet PlanetLandSprites;

        public SpriteSheet CrystalSpriteSheet;

        public SpriteSheet OreSpriteSheet;

        public SpriteSheet MediumSpriteSheet;

        public SpriteSheet SmallSpriteSheet;

        public SpriteSheet MetalSpriteSheet;

        public Texture2D ExplosionSprite;

        /// <summary>
        /// The Fail Sprite. Not Pass or Nail, that's for suckers.
        /// </summary>
        private Texture2D FailSprite;

        private Texture2D DefaultLand;

        #endregion

        #region Properties

        /// <summary>
        ///  Property get for the singleton instance.
        /// </summary>
        public static g_ContentLoader GET
        {
            get
            {
                return Instance;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// This class is a singleton do not call it's constructor.
        /// </summary>
        private g_ContentLoader()
        {
           
        }

        #endregion

        #region Public 

        /// <summary>
        /// Call to initialize the content loader.
        /// </summary>
        /// <param name="in_MyServiceProvider">The service provider of the game.</param>
        public void Startup(IServiceProvider in_MyServiceProvider)
        {
            // Make the sprite books.
            BulletSpriteBook = new SpriteBook("Bullets");
            ParticleSpriteBook = new SpriteBook("Particles");
            MenuSpriteBook = new SpriteBook("Menu");
            EffectsSpriteBook = new SpriteBook("Effects");
            DebugSpriteBook = new SpriteBook("Debug");

            // Initialize content manager property.
            SpriteContentManager = new ContentManager(in_MyServiceProvider);
            XMLContentManager = new ContentManager(in_MyServiceProvider);

            SpriteContentManager.RootDirectory = "Content";
            XMLContentManager.RootDirectory = "XML Content";

            FailSprite = SpriteContentManager.Load<Texture2D>("Debug/Error");
            DefaultLand = SpriteContentManager.Load<Texture2D>("Debug/DEFAULTLAND");

            ShipSprites = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Ships");

            PlanetSprites = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Domus");
            PlanetLandSprites = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\DomusLand");

            CrystalSpriteSheet = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Crystal");
            OreSpriteSheet = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Ore");
            MediumSpriteSheet = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Medium");
            SmallSpriteSheet = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Small");
            MetalSpriteSheet = GET.XMLContentManager.Load<SpriteSheet>("SpriteSheets\\Metal");

            ExplosionSprite = SpriteContentManager.Load<Texture2D>("Effects\\Explosion");

        }

        /// <summary>
        /// Use this method to get an active sprite, and Not load it.
        /// </summary>
        /// <param name="in_BookWanted">The type of sprite book to grab from.</param>
        /// <param name="in_SpriteName"> The string name that is the key to the sprite found in the main directory.</param>
        /// <returns>The loaded active sprite, or the Fail sprite if it does not exist.</returns>
        public Texture2D GetASprite(e_SpriteTypes in_BookWanted, string in_SpriteName)
        {
           return GetASprite(in_BookWanted,in_SpriteName,null);
        }
        
        /// <summary>
        /// Use this method to get an active sprite, and Not load it.
        /// </summary>
        /// <param name="in_BookWanted">The type of sprite book to grab from.</param>
        /// <param name="in_SpriteName"> The string name that is the key to the sprite. Found in the SubDirectory.</param>
        /// <param name="in_SubDirectory"> The string name of the subdirectory. Often the same as the book.</param>
        /// <returns>The loaded active sprite, or the Fail sprite if it does not exist.</returns>
        public Texture2D GetASprite(e_SpriteTypes in_BookWanted, string in_SpriteName, string in_SubDirectory)
        {
            switch (in_BookWanted)
            {
                case e_SpriteTypes.BULLET:
                    if (BulletSpriteBook.MySprites.ContainsKey(in_SpriteName.GetHashCode()))
                    {
                        return BulletSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    
                    LoadASprite(in_BookWanted, in_SpriteName, in_SubDirectory);

                    if (BulletSpriteBook.CheckSprite(in_SpriteName))
                    {
                        return BulletSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    return FailSprite;
                case e_SpriteTypes.MENU:
                    if (MenuSpriteBook.MySprites.ContainsKey(in_SpriteName.GetHashCode()))
                    {
                        return MenuSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }

                    LoadASprite(in_BookWanted, in_SpriteName, in_SubDirectory);
                    if (MenuSpriteBook.CheckSprite(in_SpriteName))
                    {
                        return MenuSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    return FailSprite;
                case e_SpriteTypes.PARTICLE:
                    if (ParticleSpriteBook.MySprites.ContainsKey(in_SpriteName.GetHashCode()))
                    {
                        return ParticleSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }

                    LoadASprite(in_BookWanted, in_SpriteName, in_SubDirectory);
                    if (ParticleSpriteBook.CheckSprite(in_SpriteName))
                    {
                        return ParticleSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    return FailSprite;
                case e_SpriteTypes.EFFECTS:
                    if (EffectsSpriteBook.MySprites.ContainsKey(in_SpriteName.GetHashCode()))
                    {
                        return EffectsSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }

                    LoadASprite(in_BookWanted, in_SpriteName, in_SubDirectory);
                    if (EffectsSpriteBook.CheckSprite(in_SpriteName))
                    {
                        return EffectsSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    return FailSprite;
                case e_SpriteTypes.DEBUG:
                    if (DebugSpriteBook.MySprites.ContainsKey(in_SpriteName.GetHashCode()))
                    {
                        return DebugSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }

                    LoadASprite(in_BookWanted, in_SpriteName, in_SubDirectory);
                    if (DebugSpriteBook.CheckSprite(in_SpriteName))
                    {
                        return DebugSpriteBook.MySprites[in_SpriteName.GetHashCode()];
                    }
                    return FailSprite;
                    
                default:
                    // Invalid Sprite Book Type.
                    return null;
            }
        }
        #endregion

        #region Internal Code

        /// <summary>
        /// Load a sprite in if it is not loaded. This will load bullets that are not in the sprite book if they exist.
        /// </summary>
        /// <param name="in_TypeWanted"> The string value of the sprite type, also known as sprite book.</param>
        /// <param name="in_SpriteName">Take a guess.</param>
        public void LoadASprite(e_SpriteTypes in_TypeWanted,string in_SpriteName)
        {
            LoadASprite(in_TypeWanted, in_SpriteName,null);
        }

        /// <summary>
        /// Load a Sprite in if it is not loaded. This will load bullets that are not in the sprite book if they are in the directory.
        /// </summary>
        /// <param name="in_TypeWanted"> The enum value of the sprite type, or sprite book.</param>
        /// <param name="in_SpriteName">This should be the file path to the sprite </param>
        /// <param name="in_SubDirectory"> The string name of the subdirectory. Often the same as the book but do not have to be.</param>
        public void LoadASprite(e_SpriteTypes in_TypeWanted, string in_SpriteName,string in_SubDirectory)
        {
            switch (in_TypeWanted)
            {
                case e_SpriteTypes.BULLET:
                    try
                    {
                        BulletSpriteBook.MySprites.Add(
                            in_SpriteName.GetHashCode(),
                            SpriteContentManager.Load<Texture2D>(
                                BulletSpriteBook.str_DirectoryPrefix + "/" + in_SubDirectory + "/"
                                + in_SpriteName));
                    }
                    catch
                    {
                        BulletSpriteBook.MySprites[in_SpriteName.GetHashCode()] = FailSprite;
                        Trace.WriteLine("Failed to Load sprite: <" + in_SpriteName + "> in: <" + in_SubDirectory + ">");
                    }

                    break;
                case e_SpriteTypes.PARTICLE:
                    try
                    {

                        ParticleSpriteBook.MySprites.Add(
                            in_SpriteName.GetHashCode(),
                            SpriteContentManager.Load<Texture2D>(
                                ParticleSpriteBook.str_DirectoryPrefix + "/" + in_SubDirectory + "/"
                                + in_SpriteName));
                    }
                    catch
                    {
                        ParticleSpriteBook.MySprites[in_SpriteName.GetHashCode()] = FailSprite;
                        Trace.WriteLine("Failed to Load sprite: <" + in_SpriteName + "> in: <" + in_SubDirectory + ">");
                    }
                    break;
                case e_SpriteTypes.MENU:
                    try
                    {

                        MenuSpriteBook.MySprites.Add(
                            in_SpriteName.GetHashCode(),
                            SpriteContentManager.Load<Texture2D>(
                                MenuSpriteBook.str_DirectoryPrefix + "/" + in_SubDirectory + "/"
                                + in_SpriteName));
                    }
                    catch
                    {
                        MenuSpriteBook.MySprites[in_SpriteName.GetHashCode()] = FailSprite;
                        Trace.WriteLine("Failed to Load sprite: <" + in_SpriteName + "> in: <" + in_SubDirectory + ">");
                    }
                    break;
                case e_SpriteTypes.EFFECTS:
                    try
                    {

                        EffectsSpriteBook.MySprites.Add(
                            in_SpriteName.GetHashCode(),
                            SpriteContentManager.Load<Texture2D>(
                                EffectsSpriteBook.str_DirectoryPrefix + "/" + in_SubDirectory + "/"
                                + in_SpriteName));
                    }
                    catch
                    {
                        EffectsSpriteBook.MySprites[in_SpriteName.GetHashCode()] = FailSprite;
                        Trace.WriteLine("Failed to Load sprite: <" + in_SpriteName + "> in: <" + in_SubDirectory + ">");
                    }
                    break;
                case e_SpriteTypes.DEBUG:
                    try
                    {

                        DebugSpriteBook.MySprites.Add(
                            in_SpriteName.GetHashCode(),
                            SpriteContentManager.Load<Texture2D>(
                                DebugSpriteBook.str_DirectoryPrefix + "/" + in_SubDirectory + "/"
                                + in_SpriteName));
                    }
                    catch
                    {
                        DebugSpriteBook.MySprites[in_SpriteName.GetHashCode()] = FailSprite;
                        Trace.WriteLine("Failed to Load sprite: <" + in_SpriteName + "> in: <" + in_SubDirectory + ">");
                    }
                    break;
            }
        }

        /// <summary>
        /// Purge a single book.
        /// </summary>
        /// <param name="in_BookType">The book that needs to die.</param>
        private void PurgeBook(e_SpriteTypes in_BookType)
        {
            switch (in_BookType)
            {
                case e_SpriteTypes.BULLET:
                    BulletSpriteBook.PurgeBook();
                    break;
                case e_SpriteTypes.PARTICLE:
                    ParticleSpriteBook.PurgeBook();
                    break;
                case e_SpriteTypes.MENU:
                    MenuSpriteBook.PurgeBook();
                    break;
                case e_SpriteTypes.DEBUG:
                    DebugSpriteBook.PurgeBook();
                    break;
                case e_SpriteTypes.EFFECTS:
                    EffectsSpriteBook.PurgeBook();
                    break;
            }
        }

        /// <summary>
        /// Get a total reset of the sprite loader.
        /// </summary>
        /// <param name="in_AreYouSure">A sanity check boolean.</param>
        private void PurgeTome(bool in_AreYouSure)
        {
            if (in_AreYouSure)
            {
                BulletSpriteBook.PurgeBook();
                ParticleSpriteBook.PurgeBook();
                MenuSpriteBook.PurgeBook();
                EffectsSpriteBook.PurgeBook();
                DebugSpriteBook.PurgeBook();
            }
        }

        #endregion
    }
}
