/*
 * Tests the footer shown while deleting. It checks the count label, which is singular at 0 and
 * plural otherwise and follows ContentType; the OK button, which is enabled only with a selection;
 * the focus chain; and the order of the button events against IsSelectedAll.
 */
using TVMediaHub.Tizen.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformStub;
using TizenVisualElement = Xamarin.Forms.PlatformConfiguration.TizenSpecific.VisualElement;

// The views share one stand-in platform and one main loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TVMediaHub.Tizen.Views.Tests
{
    public class FooterDeleteStatusTests
    {
        [Fact]
        public void CountsTheSelectionAndRaisesTheButtonEvents()
        {
            FormsPlatform.Init();
            var footer = new FooterDeleteStatus();
            Button all = footer.GetSelectAllButton(), ok = footer.GetOkButton(), cancel = footer.GetCancelButton();
            string Label() => footer.FindByName<Label>("LabelCount").Text + " " + footer.FindByName<Label>("LabelText").Text;
            var events = new List<string>();
            // Each handler records IsSelectedAll as it is when the event is raised, which shows
            // whether the footer resets it before or after raising.
            footer.SelecteAllButtonEvent += (s, e) => events.Add("all " + footer.IsSelectedAll);
            footer.OKButtonEvent += (s, e) => events.Add("ok " + footer.IsSelectedAll);
            footer.CancelButtonEvent += (s, e) => events.Add("cancel " + footer.IsSelectedAll);

            Assert.Equal(("0 Movie is Selected", false), (Label(), ok.IsEnabled));
            footer.SelectedCount = 3;
            Assert.Equal(("3 Movies are Selected", true), (Label(), ok.IsEnabled));
            // With a selection, right from Select All reaches OK and left from OK returns to
            // Select All.
            Assert.Equal((ok, all), (TizenVisualElement.GetNextFocusRightView(all), TizenVisualElement.GetNextFocusLeftView(ok)));
            footer.ContentType = "Photo";
            Assert.Equal("3 Photos are Selected", Label());

            // Select All sets IsSelectedAll and flips its text; OK and Cancel raise their events
            // while it is still true, then put it and the text back.
            all.SendClicked();
            Assert.Equal("Unselect All", all.Text);
            ok.SendClicked();
            Assert.Equal("Select All", all.Text);
            all.SendClicked();
            cancel.SendClicked();
            Assert.Equal(new[] { "all True", "ok True", "all True", "cancel True" }, events);
            Assert.Equal(("Select All", false), (all.Text, footer.IsSelectedAll));

            footer.SelectedCount = 0;
            Assert.Equal(("0 Photo is Selected", false), (Label(), ok.IsEnabled));
            // At zero, OK is disabled and focus skips it: right from Select All reaches Cancel,
            // and left from Cancel returns to Select All.
            Assert.Equal((cancel, all), (TizenVisualElement.GetNextFocusRightView(all), TizenVisualElement.GetNextFocusLeftView(cancel)));
        }
    }
}
