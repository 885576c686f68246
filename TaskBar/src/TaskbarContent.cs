/*
 * Builds the taskbar's visible content: a translucent black panel with a rounded top-left corner
 * and a centered horizontal row of two icon buttons. The first synthesizes a back key through a
 * keyboard input generator; the second asks the platform to launch the home screen application.
 * Both images load synchronously.
 */
using Tizen.UI.Layouts;
using Tizen.UI;
using Image = Tizen.UI.ImageView;
using Tizen.UI.Components;
using Tizen.NUI.WindowSystem;
using Tizen.Applications;
using Tizen;

namespace TaskBar
{
    internal class TaskbarContent : AbsoluteLayout
    {
        private InputGenerator _inputGenerator;
        public TaskbarContent()
        {
            _inputGenerator = new InputGenerator(InputGenerator.DeviceType.Keyboard);

            CornerRadius = new CornerRadius(topLeft: 20.Dp());
            BackgroundColor = Color.Black.WithAlpha(0.5f);

            var stack = new HStack
            {
                new IconButton(new Image()
                {
                    DesiredHeight = 35.Dp(),
                    DesiredWidth = 35.Dp(),
                    ResourceUrl = "images/dark/back.png",
                    SynchronousLoading = true
                }                
                .Margin(vertical: 4.Dp(), horizontal: 4.Dp())){
                    CornerRadius = 20.Dp(),
                    ClickedCommand = (_, _) => 
                    {
                        // A key is sent as a press (1) followed by a release (0).
                        _inputGenerator.GenerateKey("XF86Back", 1);
                        _inputGenerator.GenerateKey("XF86Back", 0);
                    }
                },
                new IconButton(new Image()
                {
                    DesiredHeight = 35.Dp(),
                    DesiredWidth = 35.Dp(),
                    ResourceUrl = "images/dark/home.png",
                    SynchronousLoading = true
                }
                .Margin(vertical: 4.Dp(), horizontal: 4.Dp())){
                    CornerRadius = 20.Dp(),
                    ClickedCommand = (_,_)=>
                    {
                        AppControl request = new AppControl()
                        {
                            ApplicationId = "org.tizen.homescreen",
                            Operation = AppControlOperations.Main
                        };
                        // A failed launch request is logged under the TaskBar tag instead of
                        // propagating out of the click handler.
                        try
                        {
                            AppControl.SendLaunchRequest(request);
                        }
                        catch (Exception e)
                        {
                            Log.Error("TaskBar", $"Home Error : {e.Message}");
                        }
                    }
                },
            };
            stack.Spacing = 20.Dp();
            // The row is centered in the panel, with 10 dp of margin on its start and end.
            Add(stack.LayoutBounds(0.5f, 0.5f).LayoutFlags(AbsoluteLayoutFlags.PositionProportional).Margin(start: 10.Dp(), end: 10.Dp()));
        }
    }
}
