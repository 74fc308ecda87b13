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
	// Token: 0x02000053 RID: 83
	internal abstract class Window
	{
		// Token: 0x060001B6 RID: 438
		public abstract void OpenWindow(e_WindowType in_CalledBy);

		// Token: 0x060001B7 RID: 439
		public abstract void CleanWindow();

		// Token: 0x1700007E RID: 126
		// (get) Token: 0x060001B8 RID: 440 RVA: 0x00008A04 File Offset: 0x00006C04
		public bool Get_Active
		{
			get
			{
				return this.IsActive;
			}
		}

		// Token: 0x060001B9 RID: 441 RVA: 0x00008A1C File Offset: 0x00006C1C
		public Window(Vector2 in_Position, string in_Title, string in_SpriteName, string in_SubDirectory)
		{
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
			this.Size.X = (float)g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite, in_SubDirectory).Width;
			this.Size.Y = (float)g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite, in_SubDirectory).Height;
			this.IsActive = false;
			this.Center = this.Size / 2f;
		}

		// Token: 0x060001BA RID: 442 RVA: 0x00008B4E File Offset: 0x00006D4E
		public virtual void Update()
		{
			if (g_Controller.Get.B.Get_State_Menu == ButtonPressed.Pressed)
				CloseWindow();
		}

		// Token: 0x060001BB RID: 443 RVA: 0x00008B4E File Offset: 0x00006D4E
		public virtual void Update(GameTime in_GameTime)
		{
			Update();
		}

		// Token: 0x060001BC RID: 444 RVA: 0x00008B60 File Offset: 0x00006D60
		public virtual void Render()
		{
			if (this.IsActive)
			{
				g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, this.WindowSprite), Vector2.Zero, Vector2.Zero, this.Position, Color.White);
				g_Camera.GET.HudRenderWindowText(this.Title, this.Position, this.Size, default(Vector2), Color.White, 12);
			}
		}

		// Token: 0x060001BD RID: 445 RVA: 0x00008A94 File Offset: 0x00006C94
		public e_WindowType Get_Type()
		{
			return this.Type;
		}

		// Token: 0x060001BE RID: 446 RVA: 0x00008AAC File Offset: 0x00006CAC
		public virtual void CloseWindow()
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.Type, this.WhoCalledMe);
		}

		// Token: 0x060001BF RID: 447 RVA: 0x00008ADB File Offset: 0x00006CDB
		public void SwapWindow(e_WindowType in_WindowtoCall)
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.Type, in_WindowtoCall);
		}

		// Token: 0x060001C1 RID: 449 RVA: 0x00008A04 File Offset: 0x00006C04
		public void OpenWindowReal(e_WindowType in_CalledBy)
		{
			this.IsActive = true;
			this.WhoCalledMe = in_CalledBy;
			g_GameStateManager.GET.SetMenuState();
		}

		// Token: 0x040001E9 RID: 489
		protected Vector2 Size;

		// Token: 0x040001EA RID: 490
		protected Vector2 Center;

		// Token: 0x040001EB RID: 491
		protected Vector2 Position;

		// Token: 0x040001EC RID: 492
		protected string WindowSprite;

		// Token: 0x040001ED RID: 493
		protected string Title;

		// Token: 0x040001EE RID: 494
		public e_WindowType Type;

		// Token: 0x040001EF RID: 495
		protected e_WindowType WhoCalledMe;

		// Token: 0x040001F0 RID: 496
		public bool IsActive;

		// Token: 0x040001F2 RID: 498
		public int CurrentSelectionIndex;

		// Token: 0x040001F3 RID: 499
		public float MarkerSize;
	}
}
