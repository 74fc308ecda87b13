/*
 * Runs the dialog for selling one cargo type at the current planet's market. OpenWindow reads the
 * market item chosen by the window manager's MarketIndex, stores its type and fills in its price
 * and average stock, so it must run before Update. Each Update keeps the slider value between zero
 * and the player's stock and shows the quantity, the remaining stock and the earnings. On A with a
 * positive quantity it sells through the player and lowers the item's AmountToSell by the same
 * amount.
 */
using System;
using Library.Helper;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.Source.Textors;

namespace Project_Universe_XNA.Menu
{
internal class WindowMarketSales : Window
{
private readonly ValueBox CurrentStockSale;
private readonly ValueBox CurrentEarnt;
private readonly ValueBox StockLeft;
private readonly ValueBox Price;
private readonly ValueBox StockAveradge;
/// <summary>
/// Quantity currently chosen on the slider, kept between 0 and the player's stock of
/// TransactionType.
/// </summary>
private int AmountToSell;
private Library.Galaxy_Stuff.e_MarketItemType TransactionType;
private readonly Slider SalesSlider;
public WindowMarketSales()
: base(Microsoft.Xna.Framework.Vector2.Zero, "Confirm Sale", "PurchaseWindow", "Market")
{
Type = e_WindowType.MARKETSALES;
AmountToSell = 0;
TransactionType = 0;
// One thirty-second of the window size, the grid unit for placing the boxes and the slider.
var unit = Size / 32f;
StockLeft = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(unit.X * 6f, unit.Y * 8f), "Stock:", "99999", "ValueButtonExtended");
StockAveradge = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(unit.X * 16f, unit.Y * 8f), "Stock Ave.:", "99999", "ValueButtonExtended");
Price = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(unit.X * 26f, unit.Y * 8f), "Price:", "99999", "ValueButtonExtended");
// This box, captioned Quantity, receives AmountToSell in Update, while CurrentStockSale below is
// captioned Earnt and receives the earnings.
CurrentEarnt = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(unit.X * 8f, unit.Y * 25f), "Quantity:", "99999", "ValueButtonExtended");
CurrentStockSale = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(unit.X * 24f, unit.Y * 25f), "Earnt:", "99999", "ValueButtonExtended");
SalesSlider = new Slider(new Microsoft.Xna.Framework.Vector2(unit.X * 16f, unit.Y * 16f), Size, unit.X * 28f);
}

public override unsafe void Update()
{
if (!IsActive)
{
return;
}

base.Update();

// The selling hint is cued once per player, because the flag is set as the hint is cued.
if (!Player.GET.TutHowToMarketSell)
{
Player.GET.TutHowToMarketSell = true;
g_Textor.GET.CueTutorialText("Use the thumbstick to sell all of your " + g_EnumTranslator.GetMarketItemName(TransactionType), "Then press (A) to confirm the transaction.");
}

// A confirms only when at least one unit is chosen; the sale uses the value clamped on the
// previous frame, since AmountToSell is refreshed below.
if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && AmountToSell > 0)
{
ConfirmTransaction();
CleanWindow();
}

AmountToSell = SalesSlider.GetSliderValue();

if (AmountToSell < 0)
{
AmountToSell = 0;
}

// Clamp to stock: with 40 in stock and the slider at 55, AmountToSell becomes 40 and the remaining
// stock shows 0.
if (AmountToSell > Player.GET.CheckStock(TransactionType))
{
AmountToSell = Player.GET.CheckStock(TransactionType);
}

CurrentEarnt.ChangeSecondaryLabel(AmountToSell.ToString());
var newStockTotal = Player.GET.CheckStock(TransactionType) - AmountToSell;
StockLeft.ChangeSecondaryLabel(newStockTotal.ToString());
// Earnings are quantity times the market's price per tonne, so 40 at a price of 12 gives 480.
var earnt = AmountToSell * g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_PricePerTonne();
CurrentStockSale.ChangeSecondaryLabel(earnt.ToString());
CurrentStockSale.Update(Position);
CurrentEarnt.Update(Position);
StockLeft.Update(Position);
StockAveradge.Update(Position);
Price.Update(Position);
// Passing the stock as the slider's second argument ties the slider to what the player holds.
SalesSlider.Update(Position, Player.GET.CheckStock(TransactionType));

// Cues the upgrade-shop hint once, guarded by its own flag.
if (Player.GET.TutUpgrade)
{
return;
}

g_Textor.GET.CueTutorialText("Get a small fuel tank from the", "upgrade shop on Terra.");
Player.GET.TutUpgrade = true;
}

public override void Render()
{
if (!IsActive)
{
return;
}

base.Render();
CurrentEarnt.Render();
CurrentStockSale.Render();
StockLeft.Render();
StockAveradge.Render();
Price.Render();
SalesSlider.Render();
}

public override void CleanWindow()
{
// Resets the labels filled in OpenWindow and Update to placeholder text and returns the slider to
// its start.
CurrentStockSale.ChangeSecondaryLabel("#CLEAN");
Price.ChangeSecondaryLabel("#CLEAN");
StockAveradge.ChangeSecondaryLabel("#CLEAN");
StockLeft.ChangeSecondaryLabel("#CLEAN");
AmountToSell = 0;
SalesSlider.Reset();
WhoCalledMe = e_WindowType.UNSET;
IsActive = false;
}

public override void CloseWindow()
{
SalesSlider.Reset();
IsActive = false;
// Returns to the window that opened this one, passing the market as the second argument.
g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.MARKET);
}

public override void OpenWindow(e_WindowType in_CalledBy)
{
unsafe
{
OpenWindowReal(in_CalledBy);
TransactionType = g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_Type();
Title = "Sell " + g_EnumTranslator.GetMarketItemName(TransactionType);
Price.ChangeSecondaryLabel(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_PricePerTonne().ToString());
StockAveradge.ChangeSecondaryLabel(g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_AveStock().ToString());
}
}

public unsafe void ConfirmTransaction()
{
// The market item's AmountToSell drops only when the player's SellStock call reports success, so a
// failed sale leaves the market unchanged. The item is found first: the alert SellStock opens cleans
// every window, and cleaning the purchase window sets MarketIndex back to 0.
var itemToSell = g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex);
if (Player.GET.SellStock(TransactionType, AmountToSell))
{
itemToSell->AmountToSell -= AmountToSell;
}
}
}
}
