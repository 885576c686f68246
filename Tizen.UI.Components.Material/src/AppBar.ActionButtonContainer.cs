/*
 * Horizontal stack that backs the AppBar's ActionButtons list. Each added child that implements
 * IAppBarContent is attached to the owning bar and, when the bar uses a unified content color,
 * tinted with it. The stack shows itself while it holds children and hides again once the last one
 * is removed.
 */
using System.Runtime.CompilerServices;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material
{
	public partial class AppBar
	{
		private class ActionButtonContainer : HStack
		{
			private readonly AppBar _owner;

			public ActionButtonContainer(AppBar owner)
			{
				_owner = owner;
			}

			protected override void OnChildAdded(View child)
			{
				base.OnChildAdded(child);
				if (child is IAppBarContent appBarContent)
				{
					appBarContent.OnAttached(_owner);
					if (_owner._useUnifiedContentColor)
					{
						appBarContent.ApplyUnifiedContentColor(_owner._unifiedContentColor);
					}
				}
				if (base.Count > 0)
				{
					base.IsVisible = true;
				}
			}

			protected override void OnChildRemoved(View child)
			{
				base.OnChildRemoved(child);
				(child as IAppBarContent)?.OnDetached(_owner);
				if (base.Count == 0)
				{
					base.IsVisible = false;
				}
			}
		}
	}
}
