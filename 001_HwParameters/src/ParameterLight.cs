namespace HwParameters
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// Simplified version of parameters used before sending the CNC.
    /// </summary>
    public class ParameterLight
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the l Number.
        /// </summary>
        public int lNumber { get; set; }

        /// <summary>
        /// Gets or sets the f Value.
        /// </summary>
        [System.NonSerialized]
        private double _fvalue; public double fValue { get => _fvalue; set => _fvalue = value; }

        /// <summary>
        /// Gets or sets the s Unit.
        /// </summary>
        public string sUnit { get; set; }

        /// <summary>
        /// Gets or sets the w List Number.
        /// </summary>
        public short wListNumber { get; set; }

        /// <summary>
        /// Gets or sets the priority type.
        /// </summary>
        public priorityType PriorityType { get; set; }

        #endregion
    }
}
