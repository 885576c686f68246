using System;
using Xamarin.Forms;

namespace TVMediaHub.Tizen.Controls
{
    /// <summary>
    /// A page of the app. It sets itself up when it appears and cleans up when it disappears, and
    /// hands the back key to <see cref="OnBackButtonPressedHandler"/>, which decides what back does.
    /// </summary>
    public class ContentPageEx : ContentPage
    {
        public EventHandler OnBackButtonPressedHandler;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            InitializePage();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            FinalizePage();
        }

        protected override bool OnBackButtonPressed()
        {
            OnBackButtonPressedHandler?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected virtual void InitializePage()
        {
        }

        protected virtual void FinalizePage()
        {
        }

        /// <summary>
        /// Animations run when the page is shown and hidden.
        /// </summary>
        public virtual void RunShowAnimation()
        {
        }

        public virtual void RunHideAnimation()
        {
        }
    }
}
