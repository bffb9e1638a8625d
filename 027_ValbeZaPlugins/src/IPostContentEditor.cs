using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The editor of a post's text that a social network offers; it raises ContentChanged when the user edits.
    /// </summary>
    public interface IPostContentEditor
    {
        event EventHandler ContentChanged;

        void Init();

        string GetContent();

        void SetContent(string content);

        bool SetContentIfHasChanges(string newContent);
    }
}
