namespace HwParameters
{
    /// <summary>
    /// Indexes of fixed texts in the language table (Global.sLanguage).
    /// </summary>
    public enum enTexts
    {
        /// <summary>
        /// Caption of the error box.
        /// </summary>
        TCrash = 1999,
    }
}
