/*
 * Shows a planet's trade goods as a column of selectable rows and hands off to a purchase or sales
 * window. OpenWindow fills every row from g_WindowManager.GET.CurrentPlanetData before it
 * activates the window. Update moves the highlight with the d-pad or left stick. On A or X it
 * writes the highlighted row's index into g_WindowManager.GET.MarketIndex before switching
 * windows, so the next window depends on that shared index. Render draws only rows whose label is
 * not "UNSET".
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.ProjectDelta;
using Library.Constants;

namespace Project_Universe_XNA.Menu
{
	internal class MarketWindow : Window
	{
		public MarketWindow() : base(Vector2.Zero, "Market Window", "MarketWindow", "Market")
		{
			this.Type = e_WindowType.MARKET;
			this.Selection = 0;
			this.CurrentButtons = 9;
			this.MarketItemButtons = new Button[GameConstants.c_MaxTradeItemsPerPlanet];
			this.MarketItemCosts = new ValueBox[GameConstants.c_MaxTradeItemsPerPlanet];
			this.MarketItemStock = new ValueBox[GameConstants.c_MaxTradeItemsPerPlanet];
			this.MarketItemAveStock = new ValueBox[GameConstants.c_MaxTradeItemsPerPlanet];
			// Rows are spaced evenly over the window height, with three leading rows kept for
			// headers. For example, a height of 390 and 10 items gives a row height of 30, so the
			// first item row (i = 3) sits at y = 30 * 3 + 3 = 93. Columns sit at fixed fractions
			// of the width.
			int HeaderRows = 3;
			float RowHeight = this.Size.Y / (GameConstants.c_MaxTradeItemsPerPlanet + HeaderRows);
			for (int i = HeaderRows; i < GameConstants.c_MaxTradeItemsPerPlanet + HeaderRows; i++)
			{
				this.MarketItemAveStock[i - HeaderRows] = new ValueBox(this.Size, new Vector2(this.Size.X / 1.4f, RowHeight * i + HeaderRows));
				this.MarketItemButtons[i - HeaderRows] = new Button(new Vector2(this.Size.X / 3.5f, RowHeight * i + HeaderRows), this.Size, "No Product", "MarketProduceButton", "Market", Color.White);
				this.MarketItemStock[i - HeaderRows] = new ValueBox(this.Size, new Vector2(this.Size.X / 1.5f, RowHeight * i + HeaderRows));
				this.MarketItemCosts[i - HeaderRows] = new ValueBox(this.Size, new Vector2(this.Size.X / 1.15f, RowHeight * i + HeaderRows));
			}
		}

		public override void Update()
		{
			if (!this.IsActive)
				return;
			
				
			base.Update();
				
			// Fires once: after the buy tutorial step, TutSellThis is set so the hint is not cued
			// again on later frames.
			if (!Player.GET.TutSellThis && Player.GET.TutHowToMarketBuy)
            {
				Player.GET.TutSellThis = true;
				g_Textor.GET.CueTutorialText("Now leave this planet, and fly to Hesperus", "There you can sell what you Purchased for profit");
            }
			
			if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
			{
				// Moves only onto a row that exists and is not labelled "UNSET", so the highlight
				// stops at the last filled row instead of running into empty ones.
				if (this.Selection + 1 < this.MarketItemButtons.Length && this.MarketItemButtons[this.Selection + 1] != null && this.MarketItemButtons[this.Selection + 1].Get_Label() != "UNSET")
				{
					this.Selection++;
				}
			}
			if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
			{
				// The Selection >= 1 test keeps the index from going below zero before the array
				// is read.
				if (this.Selection >= 1 && this.MarketItemButtons[this.Selection - 1].Get_Label() != "UNSET")
				{
					this.Selection--;
				}
			}
			// Values outside 0..CurrentButtons (fixed at 9) jump to the opposite end.
			if (this.Selection < 0)
			{
				this.Selection = this.CurrentButtons;
			}
			if (this.Selection > this.CurrentButtons)
			{
				this.Selection = 0;
			}
			// Clearing every row before selecting one leaves a single row in SELECTED state, which
			// the A and X searches below rely on.
			for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
			{
				this.MarketItemButtons[i].Deselect();
			}
			this.MarketItemButtons[this.Selection].Select();
			if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.Selection <= this.CurrentButtons)
			{
				// The loop stops with MarketIndex on the selected row. If no row is SELECTED it
				// ends at c_MaxTradeItemsPerPlanet and no window opens.
				g_WindowManager.GET.MarketIndex = 0;
				while (g_WindowManager.GET.MarketIndex < GameConstants.c_MaxTradeItemsPerPlanet)
				{
					if (this.MarketItemButtons[g_WindowManager.GET.MarketIndex].Get_ButtonState == e_ButtonState.SELECTED)
					{
						this.MarketItemButtons[g_WindowManager.GET.MarketIndex].Activate();
						this.OpenPurchaseWindow();
						break;
					}
					g_WindowManager.GET.MarketIndex++;
				}
			}
			if (g_Controller.Get.X.Get_State_Menu == ButtonPressed.Pressed && this.Selection <= this.CurrentButtons)
			{
				// Same search as for A, but X opens the sales window instead of the purchase
				// window.
				g_WindowManager.GET.MarketIndex = 0;
				while (g_WindowManager.GET.MarketIndex < GameConstants.c_MaxTradeItemsPerPlanet)
				{
					if (this.MarketItemButtons[g_WindowManager.GET.MarketIndex].Get_ButtonState == e_ButtonState.SELECTED)
					{
						this.MarketItemButtons[g_WindowManager.GET.MarketIndex].Activate();
						this.OpenSalesWindow();
						break;
					}
					g_WindowManager.GET.MarketIndex++;
				}
			}
			// Every widget gets the window Position each frame, so its offsets stay relative to
			// the window.
			for (int j = 0; j < GameConstants.c_MaxTradeItemsPerPlanet; j++)
			{
				this.MarketItemButtons[j].Update(this.Position);
				this.MarketItemCosts[j].Update(this.Position);
				this.MarketItemStock[j].Update(this.Position);
				this.MarketItemAveStock[j].Update(this.Position);
			}
		}

		public override void Render()
		{
			if (!this.IsActive)
				return;
			
			
			base.Render();
			for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
			{
				if (this.MarketItemButtons[i].Get_Label() != "UNSET")
				{
					this.MarketItemButtons[i].Render();
					this.MarketItemCosts[i].Render();
				}
			}
			
		}

		/// <summary>
		/// Deactivates and resets the highlight without asking the window manager to switch, unlike
		/// CloseWindow.
		/// </summary>
		public override void CleanWindow()
		{
			this.IsActive = false;
			this.Selection = 0;
			for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
			{
				this.MarketItemButtons[i].Deselect();
			}
		}

		/// <summary>
		/// Leaving with B (through base.Update) goes to the shops menu. The first ChangeWindow
		/// argument here is the caller, not this window's Type as in the base class.
		/// </summary>
		public override void CloseWindow()
		{
			this.Selection = 0;
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.SHOPSMENU);
		}

		public override unsafe void OpenWindow(e_WindowType in_CalledBy)
		{
			// Each row is refilled from the current planet's market item i: its name, a "Have"
			// appearance when the player's stock of that type is above zero, price per tonne,
			// average stock and amount for sale. OpenWindowReal runs last, so the window becomes
			// active only once its labels are current.
			this.Selection = 0;
	
				for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
				{
					this.MarketItemButtons[i].EditButtonText(g_EnumTranslator.GetMarketItemName(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->Get_Type()));
					if(Player.GET.CheckStock(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->Get_Type()) > 0)
                    {
						this.MarketItemButtons[i].EditButtonAppearance("MarketProduceButtonHave");
					}
					else
                    {
						this.MarketItemButtons[i].EditButtonAppearance("MarketProduceButton");
					}
					
					this.MarketItemCosts[i].ChangeLabel(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->Get_PricePerTonne().ToString());
					this.MarketItemAveStock[i].ChangeLabel(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->Get_AveStock().ToString());
					this.MarketItemStock[i].ChangeLabel(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->AmountToSell.ToString());
				}
			
			
			base.OpenWindowReal(in_CalledBy);
		}

		/// <summary>
		/// Deactivates first so this window stops taking input. Update sets MarketIndex to the
		/// chosen row before calling this.
		/// </summary>
		public void OpenPurchaseWindow()
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.MARKETPURCHASE);
		}

		public void OpenSalesWindow()
		{
			this.IsActive = false;
			g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.MARKETSALES);
		}

		/// <summary>
		/// Index of the highlighted row; reset to 0 on open and on clean.
		/// </summary>
		private int Selection;

		/// <summary>
		/// Upper bound used when Selection wraps; set to 9 in the constructor.
		/// </summary>
		private readonly int CurrentButtons;

		private readonly Button[] MarketItemButtons;

		private readonly ValueBox[] MarketItemCosts;

		private readonly ValueBox[] MarketItemStock;

		private readonly ValueBox[] MarketItemAveStock;
	}
}
