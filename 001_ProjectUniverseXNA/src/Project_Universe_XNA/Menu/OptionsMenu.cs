/*
 * Shows the options window: a column of eight buttons that the player steps through with the D-pad
 * or either stick and activates with A. Each Update refreshes every button against the window
 * position, then moves and wraps the selection index and highlights only the matching button. On A
 * it swaps to another window, prompts for a storage device or toggles vertical sync on the shared
 * graphics device. Render rewrites the VSYNC label from the current graphics setting, and
 * CloseWindow hands control back to the pause menu.
 */
using System;
using Library.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.Source.Main;

namespace Project_Universe_XNA.Menu
{
internal class OptionsMenu : Window
{
private readonly Button ButtonTweakUI;
private readonly Button ButtonBuyPhysicsLab;
private readonly Button ButtonBuyZombies;
private readonly Button Tips;
private readonly Button CodeBox;
private readonly Button SelectStorage;
private readonly Button VSYNC;
private readonly Button ButtonBack;
/// <summary>
/// Index into the button column, from 0 for Tweak HUD down to 7 for Back, matching the order of
/// both switch statements in Update.
/// </summary>
private int SelectedButton;
/// <summary>
/// Highest valid index; the wrap in Update sends -1 to this value and this value plus one back to
/// 0.
/// </summary>
private int MaxButtons = 7;
public OptionsMenu()
: base(Vector2.Zero, "Options Menu", "Window", null)
{
Type = e_WindowType.OPTIONSMENU;
// X becomes half the window width, which is the horizontal centre of the button column, and Y
// becomes one sixty-fourth of the height, the vertical unit for placing rows.
var QuarterScreen = Size;
QuarterScreen.X = QuarterScreen.X / 2f;
QuarterScreen.Y = QuarterScreen.Y / 64f;
// Rows are seven units apart, from 10 to 59; for a window 640 high the unit is 10, so Tweak HUD
// sits at y 100 and Back at y 590.
ButtonTweakUI = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 10f), Size, "Tweak HUD");
ButtonBuyPhysicsLab = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 17f), Size, "Physics Lab", "SpecialButton", "", Color.White);
ButtonBuyZombies = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 24f), Size, "Zombies 2.0", "SpecialButton", "", Color.White);
Tips = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 31f), Size, "Tips");
CodeBox = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 38f), Size, "Code Box", "SpecialButton", "", Color.White);
CodeBox = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 38f), Size, "Code Box", "SpecialButton", "", Color.White);
SelectStorage = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 45f), Size, "Storage Device");
VSYNC = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 52f), Size, "VSYNC", "SpecialButton", "", Color.White);
ButtonBack = new Button(new Vector2(QuarterScreen.X, QuarterScreen.Y * 59f), Size, "Back");
}
public override void Update()
{
if (!IsActive)
{
return;
}

base.Update();
ButtonTweakUI.Update(Position);
ButtonBuyPhysicsLab.Update(Position);
Tips.Update(Position);
ButtonBack.Update(Position);
CodeBox.Update(Position);
ButtonBuyZombies.Update(Position);
SelectStorage.Update(Position);
VSYNC.Update(Position);

// The D-pad and the menu left stick are read through the controller's menu press state, so each
// press moves the selection one step.
if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
{
SelectedButton += 1;        
}

if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
{
SelectedButton -= 1;        
}

// The right stick counts only on the frame it crosses 0.5 in either direction, since this frame's
// pad state is compared with the previous one; holding it moves just one step.
if (g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y > 0.5f &&
g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y < 0.5f)
{
SelectedButton -= 1;
}

if (g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y < -0.5f &&
g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y > -0.5f)
{
SelectedButton += 1;
}

// Wrap around: moving up from Tweak HUD lands on Back, and moving down from Back returns to Tweak
// HUD.
if (SelectedButton < 0)
{
SelectedButton = MaxButtons;
}
else if (SelectedButton > MaxButtons)
{
SelectedButton = 0;
}

// Clearing every button before selecting one keeps a single button highlighted.
ButtonTweakUI.Deselect();
ButtonBuyPhysicsLab.Deselect();
Tips.Deselect();
ButtonBack.Deselect();
ButtonBuyZombies.Deselect();
CodeBox.Deselect();
SelectStorage.Deselect();
VSYNC.Deselect();

switch (SelectedButton)
{
case 0:
ButtonTweakUI.Select();
break;
case 1:
ButtonBuyPhysicsLab.Select();
break;
case 2:
ButtonBuyZombies.Select();
break;
case 3:
Tips.Select();
break;
case 4:
CodeBox.Select();
break;
case 5:
SelectStorage.Select();
break;
case 6:
VSYNC.Select();
break;
case 7:
ButtonBack.Select();
break;
}

// Without an A press this frame, only navigation and highlighting happen.
if (g_Controller.Get.A.Get_State_Menu != ButtonPressed.Pressed)
{
return;
}

switch (SelectedButton)
{
case 0:
ButtonTweakUI.Activate();
SwapWindow(e_WindowType.TWEAKMENU);
return;
case 1:
ButtonBuyPhysicsLab.Activate();
SwapWindow(e_WindowType.BUYPHYSICS);
return;
case 2:
ButtonBuyZombies.Activate();
SwapWindow(e_WindowType.BUYZOMBIES);
return;
case 3:
Tips.Activate();
SwapWindow(e_WindowType.TIPSWINDOW);
return;
case 4:
CodeBox.Activate();
SwapWindow(e_WindowType.CODEBOX);
break;
case 5:
SelectStorage.Activate();
ProjectUniverse.GetStorageManager.PromptToReselectDevice();
break;
case 6:
// Flips vertical sync on the camera's graphics device; ApplyChanges is needed for the new setting
// to take effect.
g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace =
!g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace;
g_Camera.GET.Graphics.ApplyChanges();
VSYNC.Activate();
break;
case 7:
ButtonBack.Activate();
SwapWindow(e_WindowType.PAUSEMENU);
return;
default:
return;
}
}

public override void Render()
{
if (!IsActive)
{
return;
}

base.Render();
ButtonTweakUI.Render();
ButtonBuyPhysicsLab.Render();
ButtonBuyZombies.Render();
Tips.Render();
CodeBox.Render();
ButtonBack.Render();
SelectStorage.Render();
VSYNC.Render();

// The label is derived from the graphics setting each frame rather than stored, so it stays in
// step with the toggle in Update.
if (g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace)
{
VSYNC.Label = "VSYNC ON";
}
else
{
VSYNC.Label = "VSYNC OFF";
}
}

public override void OpenWindow(e_WindowType in_CalledBy)
{
OpenWindowReal(in_CalledBy);
}

public override void CleanWindow()
{
SelectedButton = 0;
ButtonTweakUI.Deselect();
ButtonBuyPhysicsLab.Deselect();
Tips.Deselect();
ButtonBack.Deselect();
ButtonBuyZombies.Deselect();
SelectStorage.Deselect();
WhoCalledMe = e_WindowType.UNSET;
IsActive = false;
}

public override void CloseWindow()
{
IsActive = false;
// Swaps to the pause menu before telling the window manager to close the menu.
SwapWindow(e_WindowType.PAUSEMENU);
g_WindowManager.GET.CloseMenu();
}
}
}
