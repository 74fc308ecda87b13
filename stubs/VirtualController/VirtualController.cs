// Stand-in for an Xbox 360 controller (a device this machine lacks): starts the real game, the same
// ProjectUniverse that Program.Main creates, with an SDL virtual game controller attached and fed from the keyboard.
// Z/X/C/V = A/B/X/Y, Enter = Start, Escape = Back, arrows = left stick, W/A/S/D = right stick,
// Q/E = bumpers, R/F = left/right trigger, I/J/K/L = D-pad. The game reads it through GamePad.GetState as it would a real pad.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Source.Main;

namespace VirtualController
{
    // The real game, with the pad fed before each of its updates (its own Update runs the components only in play).
    public class VirtualPad : ProjectUniverse
    {
        const string SDL = "libSDL2-2.0.so.0";
        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        // SDL game controller button order: A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder, Up, Down, Left, Right
        static readonly Keys?[] ButtonKeys = { Keys.Z, Keys.X, Keys.C, Keys.V, Keys.Escape, null, Keys.Enter, null, null, Keys.Q, Keys.E, Keys.I, Keys.K, Keys.J, Keys.L };

        IntPtr Joystick;

        protected override void Initialize()
        {
            base.Initialize();
            Joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, ButtonKeys.Length, 0));
        }

        static short Axis(KeyboardState keys, Keys negative, Keys positive)
        {
            return (short)((keys.IsKeyDown(positive) ? short.MaxValue : 0) - (keys.IsKeyDown(negative) ? short.MaxValue : 0));
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            for (int i = 0; i < ButtonKeys.Length; i++)
                SDL_JoystickSetVirtualButton(Joystick, i, (byte)(ButtonKeys[i] != null && keys.IsKeyDown(ButtonKeys[i].Value) ? 1 : 0));
            // SDL axes: left X, left Y (down is positive), right X, right Y, left trigger, right trigger
            SDL_JoystickSetVirtualAxis(Joystick, 0, Axis(keys, Keys.Left, Keys.Right));
            SDL_JoystickSetVirtualAxis(Joystick, 1, Axis(keys, Keys.Up, Keys.Down));
            SDL_JoystickSetVirtualAxis(Joystick, 2, Axis(keys, Keys.A, Keys.D));
            SDL_JoystickSetVirtualAxis(Joystick, 3, Axis(keys, Keys.W, Keys.S));
            // a released trigger is the axis minimum (0 reads as half pressed)
            SDL_JoystickSetVirtualAxis(Joystick, 4, keys.IsKeyDown(Keys.R) ? short.MaxValue : short.MinValue);
            SDL_JoystickSetVirtualAxis(Joystick, 5, keys.IsKeyDown(Keys.F) ? short.MaxValue : short.MinValue);
            base.Update(gameTime);
        }

        static void Main()
        {
            using (var game = new VirtualPad())
            {
                game.Run();
            }
        }
    }
}
