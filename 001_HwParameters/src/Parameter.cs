using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;
namespace HwParameters
{
    /// <summary>
    /// Full parameter description. Equality is value-based through IEquatable&lt;Parameter&gt;.
    /// Equals(object) and GetHashCode are not overridden, so the object overload and hash-based
    /// collections still compare by reference.
    /// </summary>
    [Serializable]
    public class Parameter : IEquatable<Parameter>
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the l Number.
        /// </summary>
        public int lNumber { get; set; }

        /// <summary>
        /// Gets or sets the s Original Name.
        /// </summary>
        public string sOriginalName { get; set; }

        /// <summary>
        /// Gets or sets the s Name.
        /// </summary>
        public string sName { get; set; }

        /// <summary>
        /// Gets or sets the s Unit.
        /// </summary>
        public string sUnit { get; set; }

        /// <summary>
        /// Gets or sets the s Original Unit.
        /// </summary>
        public string sOriginalUnit { get; set; }

        /// <summary>
        /// Gets or sets the w Level.
        /// </summary>
        public short wLevel { get; set; }

        /// <summary>
        /// Gets or sets the b Norm.
        /// </summary>
        public bool bNorm { get; set; }

        /// <summary>
        /// Gets or sets the b Var Limit.
        /// </summary>
        public bool bVarLimit { get; set; }

        /// <summary>
        /// Gets or sets the b Var Limit Ref.
        /// </summary>
        public bool bVarLimitRef { get; set; }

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
        /// Gets or sets the b Param In Mask.
        /// </summary>
        public bool bParamInMask { get; set; }

        /// <summary>
        /// Gets or sets the b Param In List.
        /// </summary>
        public bool bParamInList { get; set; }

        /// <summary>
        /// Gets or sets the b Field Mask On.
        /// </summary>
        public bool bFieldMaskOn { get; set; }

        /// <summary>
        /// Gets or sets the b Field Mask Select On.
        /// </summary>
        public bool bFieldMaskSelectOn { get; set; }

        /// <summary>
        /// Gets or sets the b Field Mask Param On.
        /// </summary>
        public bool bFieldMaskParamOn { get; set; }

        /// <summary>
        /// Gets or sets the b Field Mask Load On.
        /// </summary>
        public bool bFieldMaskLoadOn { get; set; }

        /// <summary>
        /// Gets or sets the b Param Field.
        /// </summary>
        public bool bParamField { get; set; }

        /// <summary>
        /// Gets or sets the b ParamValue Exceed.
        /// </summary>
        public bool bParamValueExceed { get; set; }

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
        /// Gets or sets the f Int Min.
        /// </summary>
        public double fIntMin { get; set; }

        /// <summary>
        /// Gets or sets the f Int Max.
        /// </summary>
        public double fIntMax { get; set; }

        /// <summary>
        /// Gets or sets the l Par No Min Ref.
        /// </summary>
        public int lParNoMinRef { get; set; }

        /// <summary>
        /// Gets or sets the l Par No Max Ref.
        /// </summary>
        public int lParNoMaxRef { get; set; }

        /// <summary>
        /// Gets or sets the l Un Value.
        /// </summary>
        public int lUnValue { get; set; }



        private double _fvalue; public double fValue { get => _fvalue; set => _fvalue = value; }

        /// <summary>
        /// Gets or sets the value clear text.
        /// </summary>
        public Dictionary<int,string> ClearTextValues { get; set; }

        /// <summary>
        /// Gets or sets the s Par Name Range.
        /// </summary>
        public string sParNameRange { get; set; }

        /// <summary>
        /// Gets or sets the w List Number.
        /// </summary>
        public short wListNumber { get; set; }

        /// <summary>
        /// Gets or sets the l Field Ref Number.
        /// </summary>
        public int lFieldRefNumber { get; set; }

        /// <summary>
        /// Gets or sets the w Field Max Index.
        /// </summary>
        public short wFieldMaxIndex { get; set; }

        /// <summary>
        /// Gets or sets the l Par Val Description Index.
        /// </summary>
        public int lParValDescriptionIndex { get; set; }

        /// <summary>
        /// Gets or sets the Par Possible Values.
        /// </summary>
        public Collection<System.Collections.Generic.KeyValuePair<int, string>> ParPossibleValues { get; set; }

        public double fOriginalParMin { get; set; }
        public double fOriginalParMax { get; set; }
        #endregion
        /// <summary>
        /// Shallow copy: ParPossibleValues and ClearTextValues are shared with the original.
        /// Changing either through the copy changes the original as well, and the copy compares
        /// equal under Equals.
        /// </summary>
        public Parameter Copy()
        {
            Parameter newParameter = new Parameter();
            newParameter.bBit = bBit;
            newParameter.bWordOrByte = bWordOrByte;
            newParameter.bFieldMaskLoadOn = bFieldMaskLoadOn;
            newParameter.bFieldMaskOn = bFieldMaskOn;
            newParameter.bFieldMaskParamOn = bFieldMaskParamOn;
            newParameter.bFieldMaskSelectOn = bFieldMaskSelectOn;
            newParameter.bHexValue = bHexValue;
            newParameter.bNorm = bNorm;
            newParameter.bParamField = bParamField;
            newParameter.bParamInList = bParamInList;
            newParameter.bParamInMask = bParamInMask;
            newParameter.bParamValueExceed = bParamValueExceed;
            newParameter.bText = bText;
            newParameter.bVarLimit = bVarLimit;
            newParameter.bVarLimitRef = bVarLimitRef;
            newParameter.fIntMax = fIntMax;
            newParameter.fIntMin = fIntMin;
            newParameter.fNk = fNk;
            newParameter.fParMax = fParMax;
            newParameter.fParMin = fParMin;
            newParameter.fValue = fValue;
            newParameter.lFieldRefNumber = lFieldRefNumber;
            newParameter.lNumber = lNumber;
            newParameter.lParNoMaxRef = lParNoMaxRef;
            newParameter.lParNoMinRef = lParNoMinRef;
            newParameter.lParValDescriptionIndex = lParValDescriptionIndex;
            newParameter.lUnValue = lUnValue;
            newParameter.ParPossibleValues = ParPossibleValues;
            newParameter.ClearTextValues = ClearTextValues;
            newParameter.sFormat = sFormat;
            newParameter.sName = sName;
            newParameter.sOriginalName = sOriginalName;
            newParameter.sOriginalUnit = sOriginalUnit;
            newParameter.sParNameRange = sParNameRange;
            newParameter.sUnit = sUnit;
            newParameter.wFieldMaxIndex = wFieldMaxIndex;
            newParameter.wLevel = wLevel;
            newParameter.wListNumber = wListNumber;
            newParameter.fOriginalParMax = fOriginalParMax;
            newParameter.fOriginalParMin = fOriginalParMin;

            return newParameter;
        }


        /// <summary>
        /// Create a light copy parameter from the original.
        /// </summary>
        /// <returns>
        /// The <see cref="ParameterLight"/>.
        /// </returns>
        public ParameterLight CopyLight(priorityType pType = priorityType.Standart)
        {
            // Carries only number, value, list number, unit and priority. The priority defaults to
            // Standart.
            var objectParameterLight = new ParameterLight
            {                       
                fValue = this.fValue,
                lNumber = this.lNumber,
                wListNumber = this.wListNumber,
                sUnit = this.sUnit,
                PriorityType = pType,              
            };
            return objectParameterLight;
        }

        /// <summary>
        /// Create a copy of the parameter for sending to the CNC.
        /// </summary>
        /// <returns>
        /// The <see cref="ParameterPLC"/>.
        /// </returns>
        public ParameterPLC ToParameterPLC()
        {
            // Copies only the fields ParameterPLC declares. sNameShort stays null, and fields such
            // as fIntMin, fIntMax and the reference numbers are not carried over.
            var objectPlc = new ParameterPLC
            {
                bBit = this.bBit,
                bHexValue = this.bHexValue,
                bText = this.bText,
                bWordOrByte = this.bWordOrByte,
                fNk = this.fNk,
                fParMax = this.fParMax,
                fParMin = this.fParMin,
                fValue = this.fValue,
                lNumber = this.lNumber,
                lUnValue = this.lUnValue,
                sFormat = this.sFormat,
                sName = this.sName,
                sUnit = this.sUnit,
                wLevel = this.wLevel,
                wListNumber = this.wListNumber,
            };

            return objectPlc;
        }
        /// <summary>
        /// Every stored field is compared except fOriginalParMin and fOriginalParMax. Parameters
        /// that differ only there count as equal, and updateParCollection then keeps the old
        /// instance. ParPossibleValues and ClearTextValues are compared by reference, not content.
        /// Doubles use ==, so a NaN field makes a parameter unequal even to itself, and
        /// updateParCollection always replaces it.
        /// </summary>
        public bool Equals(Parameter other)
        {
            if (other == null)
                return false;

            if (other.bBit == bBit && other.bWordOrByte == bWordOrByte &&
                other.bFieldMaskLoadOn == bFieldMaskLoadOn && other.bFieldMaskOn == bFieldMaskOn &&
                other.bFieldMaskParamOn == bFieldMaskParamOn && other.bFieldMaskSelectOn == bFieldMaskSelectOn &&
                other.bHexValue == bHexValue && other.bNorm == bNorm && other.bParamField == bParamField &&
                other.bParamInList == bParamInList && other.bParamInMask == bParamInMask && other.bParamValueExceed == bParamValueExceed &&
                other.bText == bText && other.bVarLimit == bVarLimit && other.bVarLimitRef == bVarLimitRef &&
                other.fIntMax == fIntMax && other.fIntMin == fIntMin && other.fNk == fNk && other.fParMax == fParMax &&
                other.fParMin == fParMin && other.fValue == fValue && other.lFieldRefNumber == lFieldRefNumber &&
                other.lNumber == lNumber && other.lParNoMaxRef == lParNoMaxRef && other.lParNoMinRef == lParNoMinRef &&
                other.lParValDescriptionIndex == lParValDescriptionIndex && other.lUnValue == lUnValue &&
                other.ParPossibleValues == ParPossibleValues && other.ClearTextValues == ClearTextValues &&
                other.sFormat == sFormat && other.sName == sName && other.sOriginalName == sOriginalName &&
                other.sOriginalUnit == sOriginalUnit && other.sParNameRange == sParNameRange && other.sUnit == sUnit &&
                other.wFieldMaxIndex == wFieldMaxIndex && other.wLevel == wLevel && other.wListNumber == wListNumber)
                return true;

            return false;
        }
    }


    /// <summary>
    /// Enum с индикатором приоритета отправки параметра
    /// </summary>
    public enum priorityType
    {
        /// <summary>
        /// Стандартный приоритет
        /// </summary>
        Standart,
        /// <summary>
        /// Высокий приоритет
        /// </summary>
        Priority
    }

    }
