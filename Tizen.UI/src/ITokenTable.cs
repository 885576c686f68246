using System;
using System.Collections.Generic;

namespace Tizen.UI
{
    /// <summary>
    /// Resolves token ids to values and re-applies them to bound view properties when the table
    /// is updated.
    /// </summary>
    public interface ITokenTable<T>
    {
        bool TryGetValue(string id, out T value);

        /// <summary>
        /// Binds a property of the view, by name, to the token; setter applies resolved values.
        /// </summary>
        void Bind(View view, string name, Action<object, T> setter, IToken token);

        bool TryGetToken(View target, string propertyName, out IToken token);

        void Update(IDictionary<string, T> table);
    }
}
