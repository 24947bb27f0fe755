// Stand-in for a plugged-in Xbox controller, for tests: attaches an SDL virtual game controller inside
// the game's process, through the libSDL2 that MonoGame loaded, so MonoGame's real GamePad reads it.
// Attach after a MonoGame Game has been constructed (SDL is initialised then). Game.RunOneFrame does
// not run MonoGame's SDL event loop (only Game.Run does), so every call here runs that loop once
// itself: GamePad.GetState shows the pad, and each change, as soon as the call returns.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Stubs
{
    public static unsafe class VirtualGamePad
    {
        const int JoystickTypeGameController = 2;
        const int AxisCount = 6;
        const int ButtonCount = 15;

        // The SDL button index of each XNA button, as the mapping below lays them out.
        static readonly Buttons[] buttonOrder =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight
        };

        const string Mapping = ",Virtual,a:b0,b:b1,x:b2,y:b3,back:b4,guide:b5,start:b6,leftstick:b7,rightstick:b8,"
            + "leftshoulder:b9,rightshoulder:b10,dpup:b11,dpdown:b12,dpleft:b13,dpright:b14,"
            + "leftx:a0,lefty:a1,rightx:a2,righty:a3,lefttrigger:a4,righttrigger:a5,";

        static IntPtr joystick;

        static delegate* unmanaged[Cdecl]<int, int, int, int, int> attachVirtual;
        static delegate* unmanaged[Cdecl]<int, int> detachVirtual;
        static delegate* unmanaged[Cdecl]<int, JoystickGuid> getDeviceGuid;
        static delegate* unmanaged[Cdecl]<JoystickGuid, byte*, int, void> getGuidString;
        static delegate* unmanaged[Cdecl]<byte*, int> addMapping;
        static delegate* unmanaged[Cdecl]<int, IntPtr> open;
        static delegate* unmanaged[Cdecl]<IntPtr, void> close;
        static delegate* unmanaged[Cdecl]<IntPtr, int> instanceId;
        static delegate* unmanaged[Cdecl]<int> numJoysticks;
        static delegate* unmanaged[Cdecl]<int, int> deviceInstanceId;
        static delegate* unmanaged[Cdecl]<IntPtr, int, byte, int> setButton;
        static delegate* unmanaged[Cdecl]<IntPtr, int, short, int> setAxis;
        static delegate* unmanaged[Cdecl]<IntPtr> getError;

        [StructLayout(LayoutKind.Sequential)]
        struct JoystickGuid
        {
            public fixed byte Data[16];
        }

        public static bool IsAttached
        {
            get { return joystick != IntPtr.Zero; }
        }

        public static void Attach()
        {
            if (joystick != IntPtr.Zero)
                return;
            LoadFunctions();

            // The mapping must be known before the device is added for SDL to announce it as a game
            // controller, so the pad is attached once to learn its GUID, then again.
            int device = AttachDevice();
            JoystickGuid guid = getDeviceGuid(device);
            byte* text = stackalloc byte[33];
            getGuidString(guid, text, 33);
            string mapping = Marshal.PtrToStringAnsi((IntPtr)text) + Mapping;
            byte[] bytes = Encoding.ASCII.GetBytes(mapping + "\0");
            fixed (byte* p = bytes)
            {
                if (addMapping(p) < 0)
                    throw new InvalidOperationException("SDL_GameControllerAddMapping: " + Error());
            }
            detachVirtual(device);

            device = AttachDevice();
            joystick = open(device);
            if (joystick == IntPtr.Zero)
                throw new InvalidOperationException("SDL_JoystickOpen: " + Error());

            // Triggers rest at the bottom of the axis range.
            SetTriggers(0f, 0f);

            // Disposing the game shuts SDL down, which removes the pad; the next game needs a new one.
            CurrentGame().Disposed += delegate { joystick = IntPtr.Zero; };
        }

        public static void Detach()
        {
            if (joystick == IntPtr.Zero)
                return;

            int id = instanceId(joystick);
            close(joystick);
            joystick = IntPtr.Zero;
            for (int i = 0; i < numJoysticks(); i++)
            {
                if (deviceInstanceId(i) == id)
                {
                    detachVirtual(i);
                    break;
                }
            }
            RunEventLoop();
        }

        // Presses or releases every button named in buttons.
        public static void SetButton(Buttons buttons, bool pressed)
        {
            for (int i = 0; i < ButtonCount; i++)
            {
                if ((buttons & buttonOrder[i]) != 0)
                    setButton(joystick, i, pressed ? (byte)1 : (byte)0);
            }
            RunEventLoop();
        }

        public static void Press(Buttons buttons)
        {
            SetButton(buttons, true);
        }

        public static void Release(Buttons buttons)
        {
            SetButton(buttons, false);
        }

        // Stick values run from -1 to 1, with Y up as in XNA (SDL's Y axis points down).
        public static void SetLeftStick(Vector2 value)
        {
            setAxis(joystick, 0, StickAxis(value.X));
            setAxis(joystick, 1, StickAxis(-value.Y));
            RunEventLoop();
        }

        public static void SetRightStick(Vector2 value)
        {
            setAxis(joystick, 2, StickAxis(value.X));
            setAxis(joystick, 3, StickAxis(-value.Y));
            RunEventLoop();
        }

        // Trigger values run from 0 to 1.
        public static void SetTriggers(float left, float right)
        {
            setAxis(joystick, 4, TriggerAxis(left));
            setAxis(joystick, 5, TriggerAxis(right));
            RunEventLoop();
        }

        static short StickAxis(float value)
        {
            return (short)(MathHelper.Clamp(value, -1f, 1f) * short.MaxValue);
        }

        // The mapping takes the whole axis for a trigger: -32768 is released, 32767 fully pulled.
        static short TriggerAxis(float value)
        {
            return (short)(short.MinValue + MathHelper.Clamp(value, 0f, 1f) * ushort.MaxValue);
        }

        // Runs MonoGame's own SDL event loop once, as Game.Run does before every frame: SDL applies
        // the virtual pad's new values, and MonoGame opens or drops the pad when it is added or
        // removed. The loop is internal to MonoGame, so it is reached by reflection.
        static void RunEventLoop()
        {
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CurrentGame());
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        }

        static Game CurrentGame()
        {
            return (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        static int AttachDevice()
        {
            int device = attachVirtual(JoystickTypeGameController, AxisCount, ButtonCount, 0);
            if (device < 0)
                throw new InvalidOperationException("SDL_JoystickAttachVirtual: " + Error());
            return device;
        }

        static string Error()
        {
            return Marshal.PtrToStringUTF8(getError());
        }

        static void LoadFunctions()
        {
            if (attachVirtual != null)
                return;

            IntPtr sdl = LoadSdl();
            attachVirtual = (delegate* unmanaged[Cdecl]<int, int, int, int, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickAttachVirtual");
            detachVirtual = (delegate* unmanaged[Cdecl]<int, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickDetachVirtual");
            getDeviceGuid = (delegate* unmanaged[Cdecl]<int, JoystickGuid>)NativeLibrary.GetExport(sdl, "SDL_JoystickGetDeviceGUID");
            getGuidString = (delegate* unmanaged[Cdecl]<JoystickGuid, byte*, int, void>)NativeLibrary.GetExport(sdl, "SDL_JoystickGetGUIDString");
            addMapping = (delegate* unmanaged[Cdecl]<byte*, int>)NativeLibrary.GetExport(sdl, "SDL_GameControllerAddMapping");
            open = (delegate* unmanaged[Cdecl]<int, IntPtr>)NativeLibrary.GetExport(sdl, "SDL_JoystickOpen");
            close = (delegate* unmanaged[Cdecl]<IntPtr, void>)NativeLibrary.GetExport(sdl, "SDL_JoystickClose");
            instanceId = (delegate* unmanaged[Cdecl]<IntPtr, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickInstanceID");
            numJoysticks = (delegate* unmanaged[Cdecl]<int>)NativeLibrary.GetExport(sdl, "SDL_NumJoysticks");
            deviceInstanceId = (delegate* unmanaged[Cdecl]<int, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickGetDeviceInstanceID");
            setButton = (delegate* unmanaged[Cdecl]<IntPtr, int, byte, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualButton");
            setAxis = (delegate* unmanaged[Cdecl]<IntPtr, int, short, int>)NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualAxis");
            getError = (delegate* unmanaged[Cdecl]<IntPtr>)NativeLibrary.GetExport(sdl, "SDL_GetError");
        }

        // MonoGame loads its bundled libSDL2 from the output's runtimes folder on x86-64 Linux and the
        // system's elsewhere; loading the same file again gives the same handle.
        static IntPtr LoadSdl()
        {
            string bundled = Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0");
            if (RuntimeInformation.ProcessArchitecture == Architecture.X64 && File.Exists(bundled))
                return NativeLibrary.Load(bundled);
            return NativeLibrary.Load("libSDL2-2.0.so.0");
        }
    }
}
