/*
 * Shows a static tips screen that returns to the game loop by default. A swaps to the options
 * menu. B, handled in Window.Update, closes it by restoring the in-game state and also changing to
 * the options menu.
 */
using System;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Source.Textors;

namespace Project_Universe_XNA.Menu
{
	internal class TipsWindow : Window
	{
		public TipsWindow() : base(Vector2.Zero, "Tips and Tricks", "Bar/TipsWindow", null)
		{
			this.Type = e_WindowType.TIPSWINDOW;
			// Default return target until OpenWindow records the real caller; CleanWindow resets
			// it to UNSET.
			this.WhoCalledMe = e_WindowType.GAMELOOP;
			Vector2 location = this.Size;
			location.X /= 2f;
			location.Y /= 6f;
		}

		public override void Update()
		{
			if (this.IsActive)
			{
				base.Update();
				
					if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
						SwapWindow(e_WindowType.OPTIONSMENU);
				
			}
		}

		public override void Render()
		{
			if (this.IsActive)
			{
				base.Render();
			}
		}

		public override void CleanWindow()
		{
			this.WhoCalledMe = e_WindowType.UNSET;
			this.IsActive = false;
		}

		public override void CloseWindow()
		{
			this.IsActive = false;
			g_GameStateManager.GET.SetInGameState();
			g_WindowManager.GET.ChangeWindow(this.Type, e_WindowType.OPTIONSMENU);
		}

		public override void OpenWindow(e_WindowType in_CalledBy)
		{
			OpenWindowReal(in_CalledBy);
		}
	}
}
