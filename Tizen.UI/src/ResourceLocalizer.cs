using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using TizenApp = Tizen.Applications;

namespace Tizen.UI
{
	/// <summary>
	/// Class that supports localization of resource.
	/// </summary>
	/// <since_tizen> 12 </since_tizen>
	public static class ResourceLocalizer
	{
		/// <summary>
		/// Base manager. EffectiveResourceManager falls back to it whenever no scoped manager has
		/// been pushed.
		/// </summary>
		static global::System.Resources.ResourceManager _resourceManager = null;
		/// <summary>
		/// Weakly keyed by the bound target, so a binding does not keep its target alive. The value
		/// holds every refresh action registered for that target.
		/// </summary>
		static readonly ConditionalWeakTable<object, Action<object>> _updateTable = new ConditionalWeakTable<object, Action<object>>();
		/// <summary>
		/// Stack&lt;T&gt; enumerates from the most recent push, so FirstOrDefault yields the
		/// innermost scope, or null when the stack is empty.
		/// </summary>
		static readonly Stack<global::System.Resources.ResourceManager> _effectiveResourceManager = new Stack<global::System.Resources.ResourceManager>();
		/// <summary>
		/// Ensures the locale handler is attached a single time for the whole process.
		/// </summary>
		static bool _eventRegistered;
		/// <summary>
		/// Null means CurrentUICulture is read at each lookup.
		/// </summary>
		static CultureInfo? _defaultCulture = null;
		static bool _localizeBypass;

		/// <summary>
		/// Gets or sets the <see cref="System.Resources.ResourceManager"/>.
		/// </summary>
		/// <since_tizen> 12 </since_tizen>
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get => _resourceManager;
			set
			{
				// Assigning a manager also attaches the locale handler. It does not re-run
				// existing bindings.
				_resourceManager = value; UpdateResourceManager();
			}
		}

		/// <summary>
		/// Gets the effective <see cref="ResourceManager"/>.
		/// </summary>
		/// <since_tizen> 12 </since_tizen>
		public static global::System.Resources.ResourceManager EffectiveResourceManager => _effectiveResourceManager.FirstOrDefault() ?? ResourceManager;

		/// <summary>
		/// Push the <see cref="ResourceManager"/>.
		/// </summary>
		/// <param name="manager"><see cref="ResourceManager"/> to use.</param>
		/// <since_tizen> 12 </since_tizen>
		public static void PushEffectiveResourceManager(global::System.Resources.ResourceManager manager)
		{
			_effectiveResourceManager.Push(manager);
			// Pushing does not refresh existing bindings. They keep the manager they resolved when
			// they were made.
			UpdateResourceManager();
		}

		/// <summary>
		/// Pop the <see cref="ResourceManager"/>.
		/// </summary>
		/// <since_tizen> 12 </since_tizen>
		public static void PopEffectiveResourceManager()
		{
			// Stack<T>.Pop throws InvalidOperationException on an empty stack, so every pop must
			// pair with an earlier push.
			_effectiveResourceManager.Pop();
		}

		/// <summary>
		/// Loads the <see cref="ResourceManager"/> from the baseName and Assembly.
		/// </summary>
		/// <param name="baseName">The root name of the resources.</param>
		/// <param name="assembly">The main assembly for the resources.</param>
		/// <since_tizen> 12 </since_tizen>
		public static void LoadResourceManager(string baseName, Assembly assembly)
		{
			ResourceManager = new global::System.Resources.ResourceManager(baseName, assembly);
		}


		/// <summary>
		/// Set the default <see cref="CultureInfo"/>.
		/// </summary>
		/// <param name="culture">The <see cref="CultureInfo"/> to use. If this option is not set, use the CultureInfo used by the system.</param>
		/// <since_tizen> 13 </since_tizen>
		public static void SetDefaultCulture(CultureInfo culture)
		{
			_defaultCulture = culture;
			// Re-runs every live binding at once with the new culture. Passing null returns
			// lookups to CurrentUICulture.
			UpdateBinding();
		}

		/// <summary>
		/// Set whether to bypass localize processing.
		/// </summary>
		/// <param name="value"><c>true</c> to bypass localize processing. Use the key name as the display character as is.</param>
		/// <since_tizen> 13 </since_tizen>
		public static void SetLocalizeBypass(bool value)
		{
			// A repeated value returns early, so bindings are not all re-run for nothing.
			if (_localizeBypass == value)
			{
				return;
			}
			_localizeBypass = value;
			UpdateBinding();
		}


		/// <summary>
		/// Used to binding the given target with localized string.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="setter">The binding function.</param>
		/// <param name="tag">The key string to be localized.</param>
		/// <param name="resourceManager"><see cref="ResourceManager"/> to be used. The default is EffectiveResourceManager.</param>
		/// <typeparam name="T">The Type of target class.</typeparam>
		/// <since_tizen> 12 </since_tizen>
		public static void BindingLocalized<T>(T target, Action<T, string?> setter, string tag, global::System.Resources.ResourceManager? resourceManager = null) where T : class
		{
			// Resolved once, here, and captured by the closure. A scope popped later does not
			// change what this binding reads.
			if (resourceManager == null)
			{
				resourceManager = EffectiveResourceManager;
			}

			Action<object?> action = (view) =>
			{
				// Never null: a missing key or missing manager falls back to the key itself, so
				// the setter always runs.
				string? displayCharacter = LocalizedString(tag, resourceManager!);
				if (displayCharacter != null)
				{
					setter.Invoke((T)view!, displayCharacter);
				}
			};
			// Applied once immediately, then stored so locale and culture changes can replay it.
			action.Invoke(target);
			// A second binding on the same target is combined with the first, not replaced.
			// Combined delegates run in the order they were added, so for one property the last
			// binding's text wins on each refresh.
			if (_updateTable.TryGetValue(target, out var curValue))
			{
				_updateTable.AddOrUpdate(target, curValue + action);
			}
			else
			{
				_updateTable.Add(target, action);
			}
		}

		/// <summary>
		/// Used to binding the given target with localized raw strings resource file such as HTML.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="setter">The binding function.</param>
		/// <param name="tag">The path of the file in the resource folder.</param>
		/// <typeparam name="T">The Type of target class.</typeparam>
		/// <since_tizen> 12 </since_tizen>
		public static void BindingLocalizedResource<T>(T target, Action<T, string?> setter, string tag) where T : class
		{
			Action<object?> action = (view) =>
			{
				// GetPath may yield null. In that case the setter is skipped and the target keeps
				// its previous value.
				string? displayCharacter = LocalizedResource(tag);
				if (displayCharacter != null)
				{
					setter.Invoke((T)view!, displayCharacter);
				}
			};
			action.Invoke(target);
			if (_updateTable.TryGetValue(target, out var curValue))
			{
				_updateTable.AddOrUpdate(target, curValue + action);
			}
			else
			{
				_updateTable.Add(target, action);
			}
		}

		/// <summary>
		/// Clear localize binding setting.
		/// </summary>
		/// <param name="view"> The <see cref="View"/> object.</param>
		/// <since_tizen> 12 </since_tizen>
		public static void ClearBinding(View view)
		{
			// Removes every action bound to this view, both string and resource bindings.
			_updateTable.Remove(view);
		}

		/// <summary>
		/// Gets the localized string.
		/// </summary>
		/// <param name="key">The string key.</param>
		/// <returns>The localize string or key.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static string LocalizedString(string key)
		{
			if (_localizeBypass)
			{
				return key;
			}
			// The culture is resolved per lookup, so a culture change takes effect on the next
			// refresh.
			CultureInfo loc = _defaultCulture ?? CultureInfo.CurrentUICulture;
			// A missing key yields the key itself. For example, "Dog" with no entry displays
			// "Dog".
			return EffectiveResourceManager?.GetString(key, loc) ?? key;
		}

		/// <summary>
		/// Gets the localized string.
		/// </summary>
		/// <param name="key">The string key.</param>
		/// <param name="resourceManager"><see cref="ResourceManager"/> to be used. The default is EffectiveResourceManager.</param>
		/// <returns>The localize string or key.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static string LocalizedString(string key, global::System.Resources.ResourceManager resourceManager)
		{
			if (_localizeBypass)
			{
				return key;
			}
			// A null argument falls back to the effective manager at call time, not at bind time.
			if (resourceManager == null)
			{
				resourceManager = EffectiveResourceManager;
			}
			CultureInfo loc = _defaultCulture ?? CultureInfo.CurrentUICulture;
			return resourceManager?.GetString(key, loc) ?? key;
		}

		/// <summary>
		/// Gets the localized raw resource.
		/// </summary>
		/// <param name="path">The path of the file in the resource folder.</param>
		/// <returns>The localized raw string in the file or path.</returns>
		/// <since_tizen> 12 </since_tizen>
		public static string? LocalizedResource(string path)
		{
			return Tizen.UI.ResourceManager.GetPath(path);
		}

		static void UpdateResourceManager()
		{
			// The locale handler is attached only after a manager is set or pushed, and it is
			// never detached. Before that, a system language change refreshes nothing.
			if (!_eventRegistered)
			{
				_eventRegistered = true;
				UIApplication.Current.LocaleChanged += OnLocaleChanged;
			}
		}

		static void UpdateBinding()
		{
			foreach (var item in _updateTable)
			{
				var obj = item.Key as NObject;
				// Disposed native objects are skipped. Their entries stay until the target is
				// collected.
				if (obj != null && obj.IsDisposed)
				{
					continue;
				}

				// The key is passed back as the view, so each setter casts it to its own T.
				item.Value?.Invoke(item.Key);
			}
		}

		static void OnLocaleChanged(object? sender, TizenApp.LocaleChangedEventArgs e)
		{
			UpdateBinding();
		}
	}

	/// <summary>
	/// <see cref="ResourceManager"/> manager.
	/// </summary>
	/// <example>
	/// <code>
	/// Console.WriteLine(ResourceLocalizer.LocalizedString("Dog")); // Print "Dog"
	/// using (ScopedResourceManager.Scoped(rm2))
	/// {
	///	    Console.WriteLine(ResourceLocalizer.LocalizedString("Dog")); // Print "Puppy"
	/// }
	/// </code>
	/// </example>
	/// <since_tizen> 12 </since_tizen>
	public sealed class ScopedResourceManager : IDisposable
	{
		/// <summary>
		/// Guards against a second pop when Dispose runs more than once.
		/// </summary>
		bool _disposed = false;

		/// <summary>
		/// Gets the new <see cref="ScopedResourceManager"/> with res.
		/// </summary>
		/// <param name="resourceManager"><see cref="ResourceManager"/> to use.</param>
		/// <returns>The <see cref="ScopedResourceManager"/>.</returns>
		/// <example>
		/// <code>
		/// Console.WriteLine(ResourceLocalizer.LocalizedString("Dog")); // Print "Dog"
		/// using (ScopedResourceManager.Scoped(rm2))
		/// {
		///	    Console.WriteLine(ResourceLocalizer.LocalizedString("Dog")); // Print "Puppy"
		/// }
		/// </code>
		/// </example>
		/// <since_tizen> 12 </since_tizen>
		public static ScopedResourceManager Scoped(global::System.Resources.ResourceManager resourceManager)
		{
			return new ScopedResourceManager(resourceManager);
		}

		/// <summary>
		/// Constructor of <see cref="ScopedResourceManager"/>.
		/// </summary>
		/// <param name="manager"><see cref="ResourceManager"/> to use.</param>
		/// <since_tizen> 12 </since_tizen>
		public ScopedResourceManager(global::System.Resources.ResourceManager manager)
		{
			ResourceLocalizer.PushEffectiveResourceManager(manager);
		}

		/// <summary>
		/// Runs only if Dispose was not called, because Dispose suppresses finalization.
		/// </summary>
		~ScopedResourceManager()
		{
			Dispose(false);
		}

		/// <summary>
		/// Pops the <see cref="ResourceManager"/> pushed by this instance.
		/// </summary>
		/// <since_tizen> 12 </since_tizen>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				// Pops whatever is on top, not necessarily this instance's manager. Nested scopes
				// must therefore be disposed innermost first.
				if (disposing)
				{
					ResourceLocalizer.PopEffectiveResourceManager();
				}
				_disposed = true;
			}
		}
	}
}
