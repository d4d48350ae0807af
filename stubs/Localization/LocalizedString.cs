// Stand-in for Unity's UnityEngine.Localization.LocalizedString, outside Unity: there are no string tables,
// so the entry itself is the text.
using System;

namespace UnityEngine.Localization
{
    /// <summary>
    /// A reference to an entry of a string table.
    /// </summary>
    [Serializable]
    public class LocalizedString
    {
        private readonly string entryReference;

        public LocalizedString(string tableReference, string entryReference)
        {
            this.entryReference = entryReference;
        }

        public string GetLocalizedString() => entryReference;
    }
}
