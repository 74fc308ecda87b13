/*
 * Base class for menu windows, holding position, a size taken from the menu sprite, the title, an
 * active flag and the window that opened it. Subclasses open through OpenWindowReal, which
 * activates the window, remembers the caller and puts the game into menu state. CloseWindow and
 * SwapWindow deactivate the window and ask g_WindowManager to change window, either back to the
 * caller or to a named window.
 */
using System;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Cameras;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Spritebooks;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Universe_XNA.Menu
{
	internal abstract class Window
	{
		public abstract void OpenWindow(e_WindowType in_CalledBy);

		public abstract void CleanWindow();

		public bool Get_Active
		{
			get
			{
				return this.IsActive;
			}
		}

		public Window(Vector2 in_Position, string in_Title, string in_SpriteName, string in_SubDirectory)
		{
			// A zero position means centre on (640, 360). Every window is then shifted 150 to the
			// left, so the default ends at (490, 360).
			if (in_Position == Vector2.Zero)
			{
				this.Position = new Vector2(640f, 360f);
			}
			else
			{
				this.Position = in_Position;
			}
			this.Position.X -= 150f;
			this.Title = in_Title;
			this.WindowSprite = in_SpriteName;
			this.Type = e_WindowType.UNSET;
			this.WhoCalledMe = e_WindowType.UNSET;
			// Size is the sprite's pixel width and height, so subclass layouts scale with the
			// artwork; Center is half of it.
			this.Size.X = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite, in_SubDirectory).Width;
			this.Size.Y = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite, in_SubDirectory).Height;
			this.IsActive = false;
			this.Center = this.Size / 2f;
		}

		/// <summary>
		/// Shared input: B closes the window for any subclass that calls base.Update.
		/// </summary>
		public virtual void Update()
		{
			if (g_Controller.Get.B.Get_State_Menu == ButtonPressed.Pressed)
				CloseWindow();
		}

		/// <summary>
		/// The GameTime is ignored; this only forwards to Update().
		/// </summary>
		public virtual void Update(GameTime in_GameTime)
		{
			Update();
		}

		public virtual void Render()
		{
			if (this.IsActive)
			{
				g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite), Vector2.Zero, Vector2.Zero, this.Position, Color.White);
				g_Camera.GET.HudRenderWindowText(this.Title, this.Position, this.Size, default(Vector2), Color.White, 12);
			}
		}

		public e_WindowType Get_Type()
		{
			return this.Type;
		}

		public virtual void CloseWindow()
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.Type, this.WhoCalledMe);
		}

		public void SwapWindow(e_WindowType in_WindowtoCall)
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.Type, in_WindowtoCall);
		}

		public void OpenWindowReal(e_WindowType in_CalledBy)
		{
			// CloseWindow returns to the caller recorded here.
			this.IsActive = true;
			this.WhoCalledMe = in_CalledBy;
			g_GameStateManager.GET.SetMenuState();
		}

		protected Vector2 Size;

		protected Vector2 Center;

		protected Vector2 Position;

		protected string WindowSprite;

		protected string Title;

		public e_WindowType Type;

		protected e_WindowType WhoCalledMe;

		public bool IsActive;

		public int CurrentSelectionIndex;

		public float MarkerSize;
	}
}
