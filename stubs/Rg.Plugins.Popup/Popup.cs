// Stand-in for Rg.Plugins.Popup's Popup class: the back key goes to the top popup first.
// Popup.Init needs the Android host's types and is added with the Android stand-in.
using System;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static partial class Popup
    {
        /// <summary>
        /// True when a popup took the back press: the top popup's OnBackButtonPressed runs, and
        /// unless it returns true the popup is removed. With no popup open, backPressedHandler runs
        /// and the result is false.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var stack = PopupNavigation.Instance.PopupStack;
            if (stack.Count == 0)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            var top = stack[stack.Count - 1];
            if (!top.SendBackButtonPressed())
                _ = PopupNavigation.Instance.RemovePageAsync(top);
            return true;
        }
    }
}
