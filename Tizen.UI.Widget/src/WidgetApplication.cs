using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Tizen.Applications;

namespace Tizen.UI.Widget
{
    /// <summary>
    /// The WidgetApplication provides functionalities to manage the lifecycle of an application.
    /// </summary>
    [SuppressMessage("Usage", "CA2213:Disposable fields should be disposed")]
    public class WidgetApplication : CoreApplication
    {
        /// <summary>
        /// Constructs the WidgetApplication object.
        /// </summary>
        /// <param name="widgetTypes">The map between widget types and studio widget names</param>
        public WidgetApplication(Dictionary<Type, string> widgetTypes)
            : base(new UIWidgetCoreBackend())
        {
            // Runs after the base constructor has already created the backend.
            if (widgetTypes == null)
                throw new InvalidOperationException("Dictionary is null");

            // Backend is the UIWidgetCoreBackend passed to the base constructor above.
            UIWidgetCoreBackend backend = (UIWidgetCoreBackend)Backend;
            backend.RegisterWidgetInfo(widgetTypes);

            Current = this;
            // Relays locale and region changes to a UIApplication.
            s_mockUIApplication = new MockUIApplication(this);
        }


        /// <summary>
        /// Current app instance
        /// </summary>
        public static WidgetApplication Current { get; private set; }

        /// <summary>
        /// Implements to make application launch smoothly and make application run faster.
        /// </summary>
        public override void Run(string[] args)
        {
            // Must be added before base.Run, because OnCreated looks the key up. A second Run
            // throws on the duplicate key.
            Backend.AddEventHandler(CoreBackend.EventType.PreCreated, OnPreCreate);
            base.Run(args);
        }

        /// <summary>
        /// This virtual function is called before calling OnCreate.
        /// </summary>
        protected virtual void OnPreCreate()
        {
        }
        private static MockUIApplication s_mockUIApplication;
    }
}
