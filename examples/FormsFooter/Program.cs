// Shows the delete-mode footer on the stand-in Xamarin.Forms platform, selects three movies and
// clicks its buttons, printing what the footer says.
using TVMediaHub.Tizen;
using TVMediaHub.Tizen.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformStub;

// Init makes this thread the loop's UI thread, and the first use of FormsPlatform installs the
// stub Device services before any Forms view exists.
FormsPlatform.Init();
var footer = new FooterDeleteStatus();
// The page gets its Appearing call here, as on a device.
FormsPlatform.LoadApplication(new App(new ContentPage { Content = footer }));
Button selectAll = footer.GetSelectAllButton(), ok = footer.GetOkButton(), cancel = footer.GetCancelButton();
// Each line shows the count and text labels, whether OK is enabled, and the first button's text.
void Print(string what) => Console.WriteLine($"{what,-18} label: \"{footer.FindByName<Label>("LabelCount").Text} "
    + $"{footer.FindByName<Label>("LabelText").Text}\", OK enabled: {ok.IsEnabled}, first button: \"{selectAll.Text}\"");
footer.SelecteAllButtonEvent += (s, e) => Console.WriteLine($"event: Select All (all selected: {footer.IsSelectedAll})");
footer.OKButtonEvent += (s, e) => Console.WriteLine("event: OK");
footer.CancelButtonEvent += (s, e) => Console.WriteLine("event: CANCEL");

Print("shown");
footer.SelectedCount = 3;
Print("3 selected");
selectAll.SendClicked();
Print("Select All clicked");
ok.SendClicked();
Print("OK clicked");
// Select All is clicked again, then CANCEL, with one print after both.
selectAll.SendClicked();
cancel.SendClicked();
Print("CANCEL clicked");
