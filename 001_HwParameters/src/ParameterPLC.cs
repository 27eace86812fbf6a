using System;

namespace HwParameters
{
    /// <summary>
    /// The parameter PC.
    /// </summary>
    [Serializable]
    public class ParameterPLC
    {

        #region Public Properties

        /// <summary>
        /// Gets or sets the l Number.
        /// </summary>
        public int lNumber { get; set; }

        /// <summary>
        /// Gets or sets the s Name.
        /// </summary>
        public string sName { get; set; }

        /// <summary>
        /// Short name
        /// </summary>
        public string sNameShort { get; set; }

        /// <summary>
        /// Gets or sets the s Unit.
        /// </summary>
        public string sUnit { get; set; }

        /// <summary>
        /// Gets or sets the w Level.
        /// </summary>
        public short wLevel { get; set; }

        /// <summary>
        /// Gets or sets the b Hex Value.
        /// </summary>
        public bool bHexValue { get; set; }

        /// <summary>
        /// Gets or sets the b Text.
        /// </summary>
        public bool bText { get; set; }

        /// <summary>
        /// Gets or sets the b Bit.
        /// </summary>
        public bool bBit { get; set; }

        /// <summary>
        /// Gets or sets the b Word Or Byte.
        /// </summary>
        public bool bWordOrByte { get; set; }

        /// <summary>
        /// Gets or sets the f Nk.
        /// </summary>
        public double fNk { get; set; }

        /// <summary>
        /// Gets or sets the s Format.
        /// </summary>
        public string sFormat { get; set; }

        /// <summary>
        /// Gets or sets the f Par Min.
        /// </summary>
        public double fParMin { get; set; }

        /// <summary>
        /// Gets or sets the f Par Max.
        /// </summary>
        public double fParMax { get; set; }

        /// <summary>
        /// Gets or sets the l Un Value.
        /// </summary>
        public int lUnValue { get; set; }

        /// <summary>
        /// Gets or sets the f Value.
        /// </summary>
        private double _fvalue; public double fValue { get => _fvalue; set => _fvalue = value; }

        /// <summary>
        /// Gets or sets the w List Number.
        /// </summary>
        public short wListNumber { get; set; }



        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Compares the settings parameters between them.
        /// </summary>
        /// <param name="other">
        /// The other setting.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsEqual(ParameterPLC other)
        {
            // Compares the fields copied by ToParameterPLC. sNameShort, lUnValue and fValue are
            // not compared, so two parameters that differ only in value are equal here.
            if (other == null)
            {
                return false;
            }

            if (this.bBit.Equals(other.bBit))
            {
                if (this.bHexValue.Equals(other.bHexValue))
                {
                    if (this.bText.Equals(other.bText))
                    {
                        if (this.bWordOrByte.Equals(other.bWordOrByte))
                        {
                            // Doubles use Equals, under which NaN equals NaN. Parameter.Equals
                            // uses == instead.
                            if (this.fNk.Equals(other.fNk))
                            {
                                if (this.fParMax.Equals(other.fParMax))
                                {
                                    if (this.fParMin.Equals(other.fParMin))
                                    {
                                        if (this.lNumber.Equals(other.lNumber))
                                        {
                                            // A null sFormat, sName or sUnit on this instance
                                            // makes the result false even when the other's is also
                                            // null. So x.IsEqual(y) and y.IsEqual(x) can differ
                                            // when only one side holds a null string.
                                            if (this.sFormat != null)
                                            {
                                                if (this.sFormat.Equals(other.sFormat))
                                                {
                                                    if (this.sName != null)
                                                    {
                                                        if (this.sName.Equals(other.sName))
                                                        {
                                                            if (this.sUnit != null)
                                                            {
                                                                if (this.sUnit.Equals(other.sUnit))
                                                                {
                                                                    if (this.wLevel.Equals(other.wLevel))
                                                                    {
                                                                        if (this.wListNumber.Equals(other.wListNumber))
                                                                        {
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
