using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Project_Universe_XNA.GameManager;



namespace Project_Universe_XNA.Controllers
{
    class g_Controller
    {
        const float ABSORBTION_RATE = 2.2f;
        const int HoldTimeX = 32;
        private readonly KeyboardState[] OldKeyboardStates = new KeyboardState[HoldTimeX];
        private readonly GamePadState[] OldGamePadStates = new GamePadState[HoldTimeX];
        static int HoldTime = HoldTimeX - 1;

        public KeyboardState currentKeyboardState;
        public GamePadState currentGamePadState;
        public GamePadState previousGamePadState;

        float Large,  Small;

        // Make it so we can get the controller
        private static readonly g_Controller Instance = new g_Controller();
        public static g_Controller Get { get { return Instance; } }

        public PlayerIndex CurrentController;

        public float HackTimer;
        public float HackTimerMax = 0.1f;

        #region Buttons

        #region Face Buttons
        /// <summary>
        /// A button is a face button, used for accessing things in the menus and engaging effects
        /// on various ships, PLACE HOLDER
        /// </summary>
        public ButtonController A;

        /// <summary>
        /// B button is a face button, used for accessing things in the menus and engaging effects
        /// on various ships, PLACE HOLDER
        /// </summary>
        public ButtonController B;

        /// <summary>
        /// X button is a face button, used for accessing things in the menus and engaging effects
        /// on various ships, PLACE HOLDER
        /// </summary>
        public ButtonController X;

        /// <summary>
        /// Y button is a face button, used for accessing things in the menus and engaging effects
        /// on various ships, PLACE HOLDER
        /// </summary>
        public ButtonController Y;
        #endregion

        #region Standard Buttons
        /// <summary>
        /// Back is the button that is on the left of the controller, standard button to exit a state to back
        /// a menu or what ever
        /// </summary>
        public ButtonPressed BACK;

        /// <summary>
        /// Start is the button on the right of the controller, PLACE HOLDER
        /// </summary>
        public ButtonPressed START;

        /// <summary>
        /// LeftBumper is one of the two shoulder buttons for the controller that are on the side
        /// of the controller
        /// </summary>
        public ButtonPressed LeftBumper;

        /// <summary>
        /// RightBumper is one of the two shoulder buttons for the controller that are on the side
        /// of the controller
        /// </summary>
        public ButtonPressed RightBumper;
        #endregion

        #region DPad Buttons
        /// <summary>
        /// DPad Up and is within the cluster of buttons called the DPad, is part of the cross,
        /// can be used for menu controls opposed to the thumb sticks currently
        /// </summary>
        public ButtonController DUp;

        /// <summary>
        /// DPad Down and is within the cluster of buttons called the DPad, is part of the cross,
        /// can be used for menu controls opposed to the thumb sticks currently
        /// </summary>
        public ButtonController DDown;

        /// <summary>
        /// DPad Left and is within the cluster of buttons called the DPad, is part of the cross,
        /// can be used for menu controls opposed to the thumb sticks currently
        /// </summary>
        public ButtonController DLeft;

        /// <summary>
        /// Dpad Right and is within the cluster of buttons called the DPad, is part of the cross,
        /// can be used for menu controls opposed to the thumb sticks currently
        /// </summary>
        public ButtonController DRight;
        #endregion

        #region Triggers
        /// <summary>
        /// Right Trigger, is a trigger, not a button, has a float from 0 to 1
        /// </summary>
        public float RightTigger;

        /// <summary>
        /// Left Trigger, is a trigger, not a button, has a float from 0 to 1
        /// </summary>
        public float LeftTigger;
        #endregion

        #region Thumbsticks

        bool mLockLeftStick = false, mLockRightStick = false;

        Vector2 mLeftStick = Vector2.Zero;
        Vector2 mRightStick = Vector2.Zero;

        public MenuThumbStick MenuLeftStick;
        
        public MenuThumbStick MenuRightStick;

        /// <summary>
        /// Does not normalize the Values, there is a Deadzone Enumn being send in the gamepad Update, this 
        /// does not adjust with the various deadzones, returns zero while the stick is locked
        /// </summary>
        public Vector2 LeftStick
        {
            get
            {
                if (mLockLeftStick)
                    return Vector2.Zero;

                return mLeftStick;
            }
        }

        /// <summary>
        /// Does not normalize the Values, there is a Deadzone Enumn being send in the gamepad Update, this 
        /// does not adjust with the various deadzones, returns zero while the stick is locked
        /// </summary>
        public Vector2 RightStick
        {
            get
            {
                if (mLockRightStick)
                    return Vector2.Zero;

                return mRightStick;
            }
        }
        #endregion Thumbsticks

        public Vector2 ByPassLockLeftStick
        {
            get
            {
                return mLeftStick;
            }
            set
            {
                mLeftStick = value;
            }
        }

        public Vector2 ByPassLockRightStick
        {
            get
            {
                return mRightStick;
            }
            set
            {
                mRightStick = value;
            }
        }

        public void LockLeftStick()
        {
            mLockLeftStick = true;
        }

        public void LockRightStick()
        {

            mLockRightStick = true;
        }

        public void UnlockLeftStick()
        {
            mLockLeftStick = false;
        }

        public void UnlockRightStick()
        {
            mLockRightStick = false;
        }
        #endregion Buttons

        #region TIMERS
        public int ATime = 0, BTime = 0, XTime = 0, YTime = 0, BACKTime = 0, STARTTime = 0, LeftBumperTime = 0, RightBumperTime = 0, DUpTime = 0, DDownTime = 0, DLeftTime = 0, DRightTime = 0;
        #endregion TIMERS

        public g_Controller()
        {
            mLockLeftStick = false;
            mLockRightStick = false;

            CurrentController = PlayerIndex.One;
        }

        #region UPDATES---------------------------------------------------------
        public void Update()
        {
            currentKeyboardState = Keyboard.GetState();

            #region MouseCheck
            if (GamePad.GetState(PlayerIndex.One).IsConnected)
            {
                GamePadState padState = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.IndependentAxes);
                if (padState.ThumbSticks.Left != Vector2.Zero || padState.Buttons.A == ButtonState.Pressed)
                    CurrentController = PlayerIndex.One;
            }

            if (GamePad.GetState(PlayerIndex.Two).IsConnected)
            {
                GamePadState padState = GamePad.GetState(PlayerIndex.Two, GamePadDeadZone.IndependentAxes);
                if (padState.ThumbSticks.Left != Vector2.Zero || padState.Buttons.A == ButtonState.Pressed)
                    CurrentController = PlayerIndex.Two;
            }

            if (GamePad.GetState(PlayerIndex.Three).IsConnected)
            {
                GamePadState padState = GamePad.GetState(PlayerIndex.Three, GamePadDeadZone.IndependentAxes);
                if (padState.ThumbSticks.Left != Vector2.Zero || padState.Buttons.A == ButtonState.Pressed)
                    CurrentController = PlayerIndex.Three;
            }

            if (GamePad.GetState(PlayerIndex.Four).IsConnected)
            {
                GamePadState padState = GamePad.GetState(PlayerIndex.Four, GamePadDeadZone.IndependentAxes);
                if (padState.ThumbSticks.Left != Vector2.Zero || padState.Buttons.A == ButtonState.Pressed)
                    CurrentController = PlayerIndex.Four;
            }
            #endregion MouseCheck

            if (GamePad.GetState(CurrentController).IsConnected)
            {
                previousGamePadState = currentGamePadState;
                currentGamePadState = GamePad.GetState(CurrentController, GamePadDeadZone.IndependentAxes);
            }

            ClearButtons();
            mLeftStick = currentGamePadState.ThumbSticks.Left;
            mRightStick = currentGamePadState.ThumbSticks.Right;
            AreButtonsDown();
            AreButtonsHeld();
        }

        public void AddForce(float large, float small)
        {
            Large += large;
            Small += small;

            if (Large > 2)
                Large = 2;
            if (Small > 2)
                Small = 2;
        }

        public void UpdateRumble(GameTime gt)
        {
            if (Large < 0)
                Large = 0;
            if (Small < 0)
                Small = 0;
            for (int i = 0; i < 4; i++)
            {
                if(i != (int)g_Controller.Get.CurrentController)
                    GamePad.SetVibration((PlayerIndex)i, 0, 0);
            }
            GamePad.SetVibration(g_Controller.Get.CurrentController, Large, Small);

            Large -= ABSORBTION_RATE * (gt.ElapsedGameTime.Milliseconds / 1000f);
            Small -= ABSORBTION_RATE * (gt.ElapsedGameTime.Milliseconds / 1000f);
        }

        public void ClearButtons()
        {
            A.Reset();
            B.Reset();
            X.Reset();
            Y.Reset();
            BACK = ButtonPressed.Released;
            START = ButtonPressed.Released;
            LeftBumper = ButtonPressed.Released;
            RightBumper = ButtonPressed.Released;
            mLeftStick = Vector2.Zero;
            mRightStick = Vector2.Zero;
            RightTigger = 0;
            LeftTigger = 0;
            DUp.Reset();
            DDown.Reset();
            DLeft.Reset();
            DRight.Reset();
            MenuLeftStick.Reset();
            MenuRightStick.Reset();
        }

        public void AreButtonsDown()
        {
            #region THUMBISTICKS

            if (LeftStick == Vector2.Zero)
            {
                if (currentKeyboardState.IsKeyDown(Keys.Up))
                    mLeftStick.Y += 1;
                if (currentKeyboardState.IsKeyDown(Keys.Down))
                    mLeftStick.Y -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.Left))
                    mLeftStick.X -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.Right))
                    mLeftStick.X += 1;
            }

            if (RightStick == Vector2.Zero)
            {
                if (currentKeyboardState.IsKeyDown(Keys.W))
                    mRightStick.Y += 1;
                if (currentKeyboardState.IsKeyDown(Keys.S))
                    mRightStick.Y -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.A))
                    mRightStick.X -= 1;
                if (currentKeyboardState.IsKeyDown(Keys.D))
                    mRightStick.X += 1;
            }
            #endregion THUMBSTICKS

            #region TRIGGERS
            LeftTigger = currentGamePadState.Triggers.Left;
            RightTigger = currentGamePadState.Triggers.Right;
            #endregion TRIGGERS

            #region STANDARD BUTTONS
            if (currentGamePadState.Buttons.Back == ButtonState.Pressed || currentKeyboardState.IsKeyDown(Keys.Escape))
                BACK = ButtonPressed.Pressed;
            if (currentGamePadState.Buttons.Start == ButtonState.Pressed || currentKeyboardState.IsKeyDown(Keys.Enter))
                START = ButtonPressed.Pressed;
            if (currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                LeftBumper = ButtonPressed.Pressed;
            if (currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                RightBumper = ButtonPressed.Pressed;
            #endregion STANDARD BUTTONS

        }

        public void AreButtonsHeld()
        {
            // shift all the keyboard states down one (effectively removing the last one from the array)
            for (int i = HoldTime - 1; i >= 0; i--)
            {
                OldKeyboardStates[i + 1] = OldKeyboardStates[i];
                OldGamePadStates[i + 1] = OldGamePadStates[i];
            }
            OldKeyboardStates[0] = currentKeyboardState;
            OldGamePadStates[0] = currentGamePadState;

            ATime = BTime = XTime = YTime = BACKTime = STARTTime = LeftBumperTime = RightBumperTime = DUpTime = DDownTime = DLeftTime = DRightTime =
                HoldTime - HoldTime / 8;


            for (int i = 0; i < HoldTime - 1; i++)
            {
                #region A TIMER
                if (OldKeyboardStates[i].IsKeyDown(Keys.Z) || OldGamePadStates[i].Buttons.A == ButtonState.Pressed)
                    ATime--;
                #endregion A TIMER
                #region B TIMER
                if (OldKeyboardStates[i].IsKeyDown(Keys.X) || OldGamePadStates[i].Buttons.B == ButtonState.Pressed)
                    BTime--;
                #endregion B TIMER
                #region X TIMER
                if (OldKeyboardStates[i].IsKeyDown(Keys.C) || OldGamePadStates[i].Buttons.X == ButtonState.Pressed)
                    XTime--;
                #endregion X TIMER
                #region Y TIMER
                if (OldKeyboardStates[i].IsKeyDown(Keys.V) || OldGamePadStates[i].Buttons.Y == ButtonState.Pressed)
                    YTime--;
                #endregion Y TIMER
                #region BACK TIMER
                if (OldGamePadStates[i].Buttons.Back == ButtonState.Pressed || OldKeyboardStates[i].IsKeyDown(Keys.Escape))
                    BACKTime--;
                #endregion BACK TIMER
                #region START TIMER
                if (OldGamePadStates[i].Buttons.Start == ButtonState.Pressed || OldKeyboardStates[i].IsKeyDown(Keys.Enter))
                    STARTTime--;
                #endregion START TIMER
                #region LEFT BUMPER TIMER
                if (OldGamePadStates[i].Buttons.LeftShoulder == ButtonState.Pressed)
                    LeftBumperTime--;
                #endregion LEFT BUMPER TIMER
                #region RIGHT BUMPER TIMER
                if (OldGamePadStates[i].Buttons.RightShoulder == ButtonState.Pressed)
                    RightBumperTime--;
                #endregion RIGHT BUMPER TIMER
                #region DPAD UP
                if (OldGamePadStates[i].DPad.Up == ButtonState.Pressed)
                    DUpTime--;
                #endregion DPAD UP
                #region DPAD DOWN
                if (OldGamePadStates[i].DPad.Down == ButtonState.Pressed)
                    DDownTime--;
                #endregion DPAD DOWN
                #region DPAD LEFT
                if (OldGamePadStates[i].DPad.Left == ButtonState.Pressed)
                    DLeftTime--;
                #endregion DPAD LEFT
                #region DPAD RIGHT
                if (OldGamePadStates[i].DPad.Right == ButtonState.Pressed)
                    DRightTime--;
                #endregion DPAD RIGHT
            }

            if (BACKTime < 0)
                BACK = ButtonPressed.Held;
            
            if (STARTTime < 0)
                START = ButtonPressed.Held;
            
            if (LeftBumperTime < 0)
                LeftBumper = ButtonPressed.Held;
            
            if (RightBumperTime < 0)
                RightBumper = ButtonPressed.Held;
        }

        public void Update(GameTime in_GameTime)
        {
            A.Update(in_GameTime, currentGamePadState.Buttons.A);
            B.Update(in_GameTime, currentGamePadState.Buttons.B);
            X.Update(in_GameTime, currentGamePadState.Buttons.X);
            Y.Update(in_GameTime, currentGamePadState.Buttons.Y);
            DUp.Update(in_GameTime, currentGamePadState.DPad.Up);
            DDown.Update(in_GameTime, currentGamePadState.DPad.Down);
            DRight.Update(in_GameTime, currentGamePadState.DPad.Right);
            DLeft.Update(in_GameTime, currentGamePadState.DPad.Left);

            MenuLeftStick.Update(in_GameTime, LeftStick);
            MenuRightStick.Update(in_GameTime, RightStick);

            if (HackTimer > 0)
                HackTimer -= in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
        }

        public void OverHeatALL(float in_OverHeatMultiplier)
        {
            A.ManualOverheat(in_OverHeatMultiplier);
            B.ManualOverheat(in_OverHeatMultiplier);
            X.ManualOverheat(in_OverHeatMultiplier);
            Y.ManualOverheat(in_OverHeatMultiplier);
            DUp.ManualOverheat(in_OverHeatMultiplier);
            DDown.ManualOverheat(in_OverHeatMultiplier);
            DLeft.ManualOverheat(in_OverHeatMultiplier);
            DRight.ManualOverheat(in_OverHeatMultiplier);
            MenuRightStick.ManualOverheat(in_OverHeatMultiplier);
            MenuLeftStick.ManualOverheat(in_OverHeatMultiplier);
        }

        #endregion UPDATES-------------------------------------------------------

        public void Render()
        {
            if (g_GameStateManager.GET.Get_GameState != e_GameStates.MENU)
            {
                Cameras.g_Camera.GET.HudRenderText(" A state: " + A.Get_State_Menu, new Vector2(100, 100), Color.Green, 1f);
                Cameras.g_Camera.GET.HudRenderText(" A heat: " + A.Get_Heat, new Vector2(100, 120), Color.Green, 1f);
                Cameras.g_Camera.GET.HudRenderText(" A hold time: " + A.Get_HoldTime, new Vector2(100, 140), Color.Green, 1f);
                Cameras.g_Camera.GET.HudRenderText(" B state: " + B.Get_State_Menu, new Vector2(100, 180), Color.Red, 1f);
                Cameras.g_Camera.GET.HudRenderText(" B heat: " + B.Get_Heat, new Vector2(100, 200), Color.Red, 1f);
                Cameras.g_Camera.GET.HudRenderText(" B hold time: " + B.Get_HoldTime, new Vector2(100, 220), Color.Red, 1f);
                Cameras.g_Camera.GET.HudRenderText(" X state: " + X.Get_State_Menu, new Vector2(100, 260), Color.Blue, 1f);
                Cameras.g_Camera.GET.HudRenderText(" X heat: " + X.Get_Heat, new Vector2(100, 280), Color.Blue, 1f);
                Cameras.g_Camera.GET.HudRenderText(" X hold time: " + X.Get_HoldTime, new Vector2(100, 300), Color.Blue, 1f);
                Cameras.g_Camera.GET.HudRenderText(" Y state: " + Y.Get_State_Menu, new Vector2(100, 340), Color.Yellow, 1f);
                Cameras.g_Camera.GET.HudRenderText(" Y heat: " + Y.Get_Heat, new Vector2(100, 360), Color.Yellow, 1f);
                Cameras.g_Camera.GET.HudRenderText(" Y hold time: " + Y.Get_HoldTime, new Vector2(100, 380), Color.Yellow, 1f);
            }
        }
    }
}
