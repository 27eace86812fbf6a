using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using C1.Win.C1Ribbon;
using WinDashboard.SetControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The recent documents of the application menu: the list of paths and its menu entries.
    /// </summary>
    internal class RecentDocuments
    {
        private readonly Helper o;
        internal Collection<string> recentDocuments;
        internal RecentDocumentList recentDocumentslist;

        internal RecentDocuments(Helper o)
        {
            this.o = o;
        }

        /// <summary>
        /// Opens a document chosen in the list, once unsaved changes are saved or let go.
        /// </summary>
        internal void LoadRecentDocument(string path)
        {
            if (o.CurrentForm.AskSaveChanges())
                o.CurrentForm.OpenFile(path);
        }

        /// <summary>
        /// Shows the documents, newest first, after the items already in the pane (its caption);
        /// clicking one hands its path to the load action.
        /// </summary>
        internal class RecentDocumentList
        {
            private readonly RibbonItemCollection _items;
            private readonly Collection<string> _docs;
            private readonly Action<string> _load;
            private readonly int _first;

            internal RecentDocumentList(RibbonItemCollection rightPaneItems, Collection<string> docs, Action<string> load)
            {
                _items = rightPaneItems;
                _docs = docs;
                _load = load;
                _first = rightPaneItems.Count;
                Show();
            }

            /// <summary>
            /// Puts the path at the top of the list, once.
            /// </summary>
            internal void Update(string path)
            {
                foreach (string doc in _docs.Where(d => string.Equals(d, path, StringComparison.OrdinalIgnoreCase)).ToList())
                    _docs.Remove(doc);
                _docs.Insert(0, path);
                Show();
            }

            private void Show()
            {
                while (_items.Count > _first)
                    _items.RemoveAt(_items.Count - 1);
                foreach (string doc in _docs)
                {
                    var item = new RibbonButton { Text = Path.GetFileName(doc), ToolTip = doc, Tag = doc };
                    item.Click += (s, e) => _load((string)((RibbonItem)s).Tag);
                    _items.Add(item);
                }
            }
        }
    }
}
