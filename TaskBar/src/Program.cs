/*
 * Application entry that turns the default window into a transparent strip of TaskbarHeight at the
 * bottom of the screen, registers it as a bottom taskbar with the shell, and places a draggable
 * BottomPanel there holding the taskbar's buttons.
 */
using Tizen.NUI.WindowSystem.Shell;
using Tizen.UI;
using Tizen.UI.Layouts;
using Tizen.UI.Components;

namespace TaskBar
{
    public class Program : UIApplication
    {
        TizenShell tizenShell;
        TaskbarService taskbarService;
        private const int TaskbarHeight = 50;
        private const int TaskbarWidth = 180;

        protected override void OnCreate()
        {
            base.OnCreate();

            Window.Default.SetTransparency(true);
            Window.Default.SetBackgroundColor(Color.Transparent);

            UIConfigManager.Init(new UIConfig());
            FocusManager.Instance.EnableFocusIndicator(false);

            Size windowSize = Window.Default.GetSize();
            // Scale factors follow window width against a 960 base, so a 1920-wide window gives a
            // scale of 2; this is set before any Dp() call below, so the window height and content
            // size use it.
            float scale = windowSize.Width / 960.0f;
            DisplayMetrics.SetScaleFactors(1, scale);

            // The window's top edge sits TaskbarHeight.Dp() above the screen bottom, and its
            // height matches.
            Window.Default.SetPosition(new Point(0, windowSize.Height - TaskbarHeight.Dp()));
            Window.Default.SetSize((ushort)windowSize.Width, (ushort)TaskbarHeight.Dp());

            tizenShell = new TizenShell();
            taskbarService = new TaskbarService(tizenShell, Window.Default, TaskbarService.PlaceType.Bottom);
            taskbarService.SetSize(1,1);

            Window.Default.DefaultLayer.Add(new BottomPanel()
            {
                Content = new TaskbarContent()
                {
                    DesiredHeight = TaskbarHeight.Dp(),
                    DesiredWidth = TaskbarWidth.Dp()
                }
            });
        }

        static void Main(string[] args)
        {
            Program app = new Program();
            app.Run(args);
        }
    }
}
