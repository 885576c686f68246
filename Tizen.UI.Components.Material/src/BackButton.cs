/*
 * Back icon button for the app bar. On click, while on a window, it navigates back through the
 * given Navigation or else the root navigation. If going back reports false and ExitOnRoot is set,
 * it exits the application for the default window or disposes any other window.
 */
using Tizen.UI;
using Tizen.Applications;

namespace Tizen.UI.Components.Material
{
	public class BackButton : IconButton, IAppBarContent
	{
		public INavigation Navigation { get; init; }

		public bool ExitOnRoot { get; set; } = true;


		public BackButton() : base(IconButtonVariables.BackButton)
		{
		}

		public BackButton(IconButtonVariables variables) : base(variables)
		{
		}

		public virtual void OnAttached(AppBar appBar)
		{
		}

		public virtual void OnDetached(AppBar appBar)
		{
		}

		public void ApplyUnifiedContentColor(Color color)
		{
			IconMultipliedColor = color;
		}

		protected override bool OnClicked(KeyDeviceClass device)
		{
			if (IsOnWindow)
			{
				if ((Navigation ?? this.GetRootNavigation())?.NavigateBack() == false && ExitOnRoot)
				{
					Window window = Window.GetWindow(this);
					if (window == Window.Default)
					{
						UIApplication.Current.Exit();
					}
					else
					{
						window.Dispose();
					}
				}
			}
			return base.OnClicked(device);
		}
	}
}
