using System;
using System.Collections.Generic;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Represents a set of variables used in the UI.
    /// </summary>
    public abstract record Variables
    {
        /// <summary>
        /// Created on the first SetNullable, so it is null while no nullable variable has been set.
        /// </summary>
        private Dictionary<string, object> _nullableItems;

        public Variables() { }

        /// <summary>
        /// Used by record copies such as with-expressions. The dictionary is copied so the two
        /// records can change their own entries, but the stored values are shared.
        /// </summary>
        protected Variables(Variables other)
        {
            if (other._nullableItems is not null)
            {
                _nullableItems = new Dictionary<string, object>(other._nullableItems);
            }
        }

        /// <summary>
        /// Gets or sets the nullable value of the variable with the specified name.
        /// </summary>
        public object this[string name]
        {
            get
            {
                ArgumentException.ThrowIfNullOrEmpty(name);
                // A missing name and a name stored with null both give null; HasNullable tells
                // them apart.
                return _nullableItems != null && _nullableItems.TryGetValue(name, out var value) ? value : null;
            }
            init => SetNullable(name, value);
        }

        /// <summary>
        /// Determines whether a nullable variable with a specified name exists.
        /// </summary>
        public bool HasNullable(string name)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            return _nullableItems is not null && _nullableItems.ContainsKey(name);
        }

        /// <summary>
        /// Tries to get value of a nullable variable with a specified name and type.
        /// </summary>
        public bool TryGetNullable<T>(string name, out T value)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            // Gives false when the name is missing, when the stored value is null, or when it is
            // not a T.
            if (_nullableItems != null && _nullableItems.TryGetValue(name, out var obj) && obj is T t)
            {
                value = t;
                return true;
            }
            value = default;
            return false;
        }

        /// <summary>
        /// Gets the value of a nullable variable with a specified name and type, or fall back to the provided value.
        /// </summary>
        public T GetNullable<T>(string name, T fallback)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            // The fallback is returned in the same cases where TryGetNullable gives false.
            return _nullableItems != null && _nullableItems.TryGetValue(name, out var obj) && obj is T t ? t : fallback;
        }

        /// <summary>
        /// Sets the value of a nullable variable with a specified name.
        /// </summary>
        protected void SetNullable(string name, object value)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            // Allocates the dictionary on first use; an existing name is overwritten.
            _nullableItems ??= new();
            _nullableItems[name] = value;
        }

        /// <summary>
        /// Removes a nullable variable with a specified name.
        /// </summary>
        protected bool RemoveNullable(string name)
        {
            ArgumentException.ThrowIfNullOrEmpty(name);
            // Gives false when nothing has ever been stored.
            return _nullableItems?.Remove(name) == true;
        }
    }
}
