using System;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Source.Textors;

namespace Project_Universe_XNA.Menu
{
	// Token: 0x02000064 RID: 100
	internal class TipsWindow : Window
	{
		// Token: 0x060001E7 RID: 487 RVA: 0x0000B75C File Offset: 0x0000995C
		public TipsWindow() : base(Vector2.Zero, "Tips and Tricks", "Bar/TipsWindow", null)
		{
			this.Type = e_WindowType.TIPSWINDOW;
			this.WhoCalledMe = e_WindowType.GAMELOOP;
			Vector2 vect = this.Size;
			vect.X /= 2f;
			vect.Y /= 6f;
		}

		// Token: 0x060001E8 RID: 488 RVA: 0x0000B7C7 File Offset: 0x000099C7
		public override void Update()
		{
			if (this.IsActive)
			{
				base.Update();
				
					if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
						SwapWindow(e_WindowType.OPTIONSMENU);
				
			}
		}

		// Token: 0x060001E9 RID: 489 RVA: 0x0000B7DE File Offset: 0x000099DE
		public override void Render()
		{
			if (this.IsActive)
			{
				base.Render();
			}
		}

		// Token: 0x060001EA RID: 490 RVA: 0x0000B7EB File Offset: 0x000099EB
		public override void CleanWindow()
		{
			this.WhoCalledMe = e_WindowType.UNSET;
			this.IsActive = false;
		}

		// Token: 0x060001EB RID: 491 RVA: 0x0000B7FC File Offset: 0x000099FC
		public override void CloseWindow()
		{
			this.IsActive = false;
			g_GameStateManager.GET.SetInGameState();
			g_WindowManager.GET.ChangeWindow(this.Type, e_WindowType.OPTIONSMENU);
		}

		// Token: 0x060001EC RID: 492 RVA: 0x00005110 File Offset: 0x00003310
		public override void OpenWindow(e_WindowType in_CalledBy)
		{
			OpenWindowReal(in_CalledBy);
		}
	}
}
