using System;
using System.Windows.Forms;

namespace HwParameters
{
    /// <summary>
    /// Description of DBMenuItem.
    /// </summary>
    [Serializable]
    public class DBMenuItem
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ParentName.
        /// </summary>
        public string ParentName { get; set; }

        /// <summary>
        /// Gets or sets whether the item is a base item.
        /// </summary>
        public bool IsBase { get; set; }

        #endregion
    }
}
