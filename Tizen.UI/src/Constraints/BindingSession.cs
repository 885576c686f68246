using System.ComponentModel;

namespace Tizen.UI.Constraints
{
    /// <summary>
    /// Holds the bindings of one view to a view model: each binding is applied when it is added,
    /// when the view model is replaced, and when the view model raises
    /// <see cref="INotifyPropertyChanged.PropertyChanged"/> for its path.
    /// </summary>
    public class BindingSession<T>
    {
        private readonly List<(string Path, Action<T> Apply)> _bindings = new();
        private T _viewModel;

        /// <summary>
        /// Gets or sets the view model the bindings read from.
        /// </summary>
        public T ViewModel
        {
            get => _viewModel;
            set
            {
                if (_viewModel is INotifyPropertyChanged oldModel)
                {
                    oldModel.PropertyChanged -= OnPropertyChanged;
                }

                _viewModel = value;

                if (_viewModel is INotifyPropertyChanged newModel)
                {
                    newModel.PropertyChanged += OnPropertyChanged;
                }

                foreach (var binding in _bindings)
                {
                    Apply(binding.Apply);
                }
            }
        }

        internal void AddBinding(string path, Action<T> apply)
        {
            _bindings.Add((path, apply));
            Apply(apply);
        }

        private void Apply(Action<T> apply)
        {
            // Nothing to read while there is no view model.
            if (_viewModel != null)
            {
                apply(_viewModel);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty name means every property changed.
            foreach (var binding in _bindings)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || binding.Path == e.PropertyName)
                {
                    Apply(binding.Apply);
                }
            }
        }
    }
}
