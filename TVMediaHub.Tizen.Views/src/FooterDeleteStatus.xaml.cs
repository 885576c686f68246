/*
 * Footer bar for delete mode that shows how many items are selected and passes its three button
 * clicks on to subscribers. Two bindable properties, SelectedCount and ContentType, set the label
 * text and decide whether OK is enabled. A change to either one reruns the PropertyChanged
 * handler, which also rebuilds the remote-control focus chain so that a disabled OK is skipped.
 * Select All flips IsSelectedAll and its caption before raising its event, while OK and Cancel
 * raise theirs first and then reset that toggle. The constructor sizes and labels the controls
 * only after InitializeComponent has created them.
 */
using System.ComponentModel;
using TVMediaHub.Tizen.Utils;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.TizenSpecific;
using Xamarin.Forms.Xaml;
using TizenVisualElement = Xamarin.Forms.PlatformConfiguration.TizenSpecific.VisualElement;

namespace TVMediaHub.Tizen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FooterDeleteStatus : RelativeLayout
    {
        /// <summary>
        /// Owners assign these public fields. Each one is raised with the button's own sender and
        /// args, and nothing happens if it is null.
        /// </summary>
        public System.EventHandler SelecteAllButtonEvent;
        public System.EventHandler OKButtonEvent;
        public System.EventHandler CancelButtonEvent;

        /// <summary>
        /// Two-way binding with a default of 0, so a value set here also flows back to a bound
        /// source.
        /// </summary>
        public static readonly BindableProperty SelectedCountProperty = 
            BindableProperty.Create("SelectedCount", typeof(int), typeof(FooterDeleteStatus), 0, BindingMode.TwoWay);
        public static readonly BindableProperty ContentTypeProperty = 
            BindableProperty.Create("ContentType", typeof(string), typeof(FooterDeleteStatus), "Movie", BindingMode.TwoWay);
        /// <summary>
        /// Tracks the Select All toggle. Only the three click handlers change it, and SelectedCount
        /// never does.
        /// </summary>
        public bool IsSelectedAll { get; set; } = false;

        public int SelectedCount 
        { 
            get => (int)GetValue(SelectedCountProperty); 
            set => SetValue(SelectedCountProperty, value);
        }

        public string ContentType 
        { 
            get => (string)GetValue(ContentTypeProperty); 
            set => SetValue(ContentTypeProperty, value);
        }

        public FooterDeleteStatus()
        {
            InitializeComponent();
            InitializeSize();
            InitializeLabel();
            // Subscribes to the base PropertyChanged so that changes to either bindable property,
            // whether from a binding or from code, update the labels and the focus chain.
            base.PropertyChanged += SelectedCountChanged;
        }

        public Xamarin.Forms.Button GetSelectAllButton()
        {
            return SelectAllButton;
        }

        public Xamarin.Forms.Button GetOkButton()
        {
            return OkButton;
        }

        public Xamarin.Forms.Button GetCancelButton()
        {
            return CancelButton;
        }

        private void SelectedCountChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property, such as layout or size, are ignored.
            if (e.PropertyName.Equals("ContentType") || e.PropertyName.Equals("SelectedCount"))
            {
                if (SelectedCount > 0)
                {
                    OkButton.IsEnabled = true;
                    // The focus chain is rebuilt after IsEnabled is set because SetFocusChain
                    // reads that flag.
                    SetFocusChain();
                }
                else
                {
                    OkButton.IsEnabled = false;
                    SetFocusChain();
                }
                // The plural form just appends "s". With ContentType "Movie" and a count of 3 it
                // shows "3 Movies" and "are Selected", while counts of 0 and 1 both use the
                // singular, for example "0 Movie".
                if (SelectedCount > 1)
                {
                    LabelCount.Text = SelectedCount.ToString() + " " + ContentType + "s";
                    LabelText.Text = "are Selected";
                }
                else
                {
                    LabelCount.Text = SelectedCount.ToString() + " " + ContentType;
                    LabelText.Text = "is Selected";
                }
            }
        }

        private void InitializeSize()
        {
            int buttonFontSize = SizeUtils.GetFontSize(28);
            int labelFontSize = SizeUtils.GetFontSize(32);

            LabelStack.Spacing = SizeUtils.GetWidthSize(8);
            LabelCount.FontSize = labelFontSize;
            LabelText.FontSize = labelFontSize;
            SelectAllButton.FontSize = buttonFontSize;
            OkButton.FontSize = buttonFontSize;
            CancelButton.FontSize = buttonFontSize;
        }

        private void InitializeLabel()
        {
            LabelCount.On<Xamarin.Forms.PlatformConfiguration.Tizen>().SetFontWeight("Medium");
            LabelText.On<Xamarin.Forms.PlatformConfiguration.Tizen>().SetFontWeight("Light");
            // Shows the starting text before any change has fired, using whatever ContentType
            // holds at construction, which is "Movie" by default.
            LabelCount.Text = "0 " + ContentType;
            LabelText.Text = "is Selected";
        }

        private void OnSelectAllButtonClicked(object s, System.EventArgs e)
        {
            IsSelectedAll = !IsSelectedAll;
            if (IsSelectedAll)
            {
                SelectAllButton.Text = "Unselect All";
            }
            else
            {
                SelectAllButton.Text = "Select All";
            }
            // The caption and flag change before subscribers run, so they read IsSelectedAll with
            // its new value.
            this.SelecteAllButtonEvent?.Invoke(s, e);
        }

        private void OnOkButtonClicked(object s, System.EventArgs e)
        {
            this.OKButtonEvent?.Invoke(s, e);
            // The reset comes after the event, so handlers still see the toggle as it was when the
            // button was pressed.
            IsSelectedAll = false;
            SelectAllButton.Text = "Select All";
        }

        private void OnCancelButtonClicked(object s, System.EventArgs e)
        {
            this.CancelButtonEvent?.Invoke(s, e);
            IsSelectedAll = false;
            SelectAllButton.Text = "Select All";
        }

        public void SetFocusChain()
        {
            // Edge buttons point to themselves on outward moves and on down, so focus cannot leave
            // the footer in those directions.
            TizenVisualElement.SetNextFocusLeftView(SelectAllButton, SelectAllButton);
            TizenVisualElement.SetNextFocusDownView(SelectAllButton, SelectAllButton);
            TizenVisualElement.SetNextFocusDownView(OkButton, OkButton);
            TizenVisualElement.SetNextFocusRightView(CancelButton, CancelButton);
            TizenVisualElement.SetNextFocusDownView(CancelButton, CancelButton);

            // When OK is disabled it is left out of the horizontal chain, so Select All and Cancel
            // link directly to each other.
            if (OkButton.IsEnabled)
            {
                TizenVisualElement.SetNextFocusRightView(SelectAllButton, OkButton);
                TizenVisualElement.SetNextFocusLeftView(OkButton, SelectAllButton);
                TizenVisualElement.SetNextFocusRightView(OkButton, CancelButton);
                TizenVisualElement.SetNextFocusLeftView(CancelButton, OkButton);
            }
            else
            {
                TizenVisualElement.SetNextFocusRightView(SelectAllButton, CancelButton);
                TizenVisualElement.SetNextFocusLeftView(CancelButton, SelectAllButton);
            }
        }
    }
}
