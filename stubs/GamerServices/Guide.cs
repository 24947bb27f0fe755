// Stand-in for XNA's GamerServices Guide (Microsoft.Xna.Framework.GamerServices): the Xbox system UI.
// Nothing is shown. The game is a trial until a test sets IsTrialMode; the marketplace and the
// sign-in pane change nothing. A message box is visible until the next GamerServicesComponent
// update, which hides it and calls its callback.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static GuideAsyncResult messageBox;
        static AsyncCallback messageBoxCallback;

        // Unpaid. Game code only reads this; a test may set it.
        public static bool IsTrialMode { get; set; } = true;

        public static bool IsVisible { get; private set; }

        public static void ShowMarketplace(PlayerIndex player)
        {
            // No purchase can happen: the game stays in trial mode.
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            // Nothing is shown and nobody signs in.
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            // The box answers with its default button when it closes.
            messageBox = new GuideAsyncResult(state, (int?)focusButton);
            messageBoxCallback = callback;
            IsVisible = true;
            return messageBox;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((GuideAsyncResult)result).Result;
        }

        // Called by GamerServicesComponent.Update: closes the box shown since the last update.
        internal static void Update()
        {
            if (messageBox == null)
                return;

            GuideAsyncResult result = messageBox;
            AsyncCallback callback = messageBoxCallback;
            messageBox = null;
            messageBoxCallback = null;
            IsVisible = false;

            if (callback != null)
                callback(result);
        }
    }
}
