/*
 * Declares the enums the library uses for scales, tasks, edit modes and label content. Most are
 * numbered from zero by position. OldElementLabelOption and ElementLabelType set explicit values,
 * so their numbers have gaps and some names share a value.
 */
namespace VELLAVO.Class
{
    // How a scale is reached; its number goes to the DLL as the mode (QuanotraLs2Dll.TCommunicationsMode).
    public enum deviceoption
    {
        /// <summary>
        /// Order matters here: doUDP is 0 and doCOM is 1, so inserting or reordering members
        /// changes the mode number that is passed on.
        /// </summary>
        doUDP,
        doCOM
    }

    public enum devicestatusoption
    {
        dtoNULL,
        dtoUseing,
        dtoOK,
        dtoFail
    }

    public enum ControlTaskOption
    {
        doDownloaddata,
        doUploaddata,
        doDownloadlabel
    }

    public enum ControlOption
    {
        coBrowse,
        coAppend,
        coEdit,
        coSave,
        coCancel
    }

    public enum EditControlOption
    {
        ecoCombobox,
        ecoPassWordText
    }

    public enum FieldStyleOption
    {
        fsoNULL,
        fsoString
    }

    public enum DataTypeOption
    {
        dtoText,
        dtoExcel
    }

    public enum ExpressionsOption
    {
        eoNull
    }

    public enum LanguageOption
    {
        loLabel,
        loPLU
    }

    public enum LabelVersion
    {
        lvM3Label,
        lvOLDLabel
    }

    public enum LabelDataOption
    {
        ldoNULL,
        ldoText,
        ldoImage
    }

    public enum TimeFormatOption
    {
        NULL,
        hhmm
    }

    public enum DateFormatOption
    {
        NULL,
        YYMMDD
    }

    public enum OldElementLabelOption
    {
        tpnNull,
        tpnBarCode,
        tpnName,
        tpnUnitPrice,
        tpnWeight,
        tpnPrice,
        tpnValidDate,
        tpnPackageDate,
        tpnMessage1,
        tpnMessage2,
        tpnLFCode,
        tpnHead,
        tpnBottom,
        tpnRebate,
        tpnUnitPriceRebate,
        tpnNumber,
        tpnAscend,
        tpnSalenub,
        tpnDate,
        tpnTare,
        tpnGross,
        /// <summary>
        /// Numbering restarts at 22 after tpnGross (20), so 21 is unused. tpAvaTime to tpShelflife
        /// are 23 to 25, and tpClerknum jumps to 27, leaving 26 unused.
        /// </summary>
        tpIceWeight = 22,
        tpAvaTime,
        tpPackTime,
        tpShelflife,
        tpClerknum = 27,
        tpNetWeight,
        tpProductionDate
    }

    // The _N names are the property lists of PropertyPeriodBars; each elt name of Element is the _N whose list fits it.
    public enum ElementLabelType
    {
        /// <summary>
        /// _1 to _16 take the values 1 to 16, _91 to _95 take 91 to 95, and _98 is 98.
        /// </summary>
        _1 = 1, _2, _3, _4, _5, _6, _7, _8, _9, _10, _11, _12, _13, _14, _15, _16,
        _91 = 91, _92, _93, _94, _95,
        _98 = 98,
        /// <summary>
        /// The elt names are aliases of _N members, so eltBarcode and _1 are the same value and
        /// ToString may give either name. _5 and _12 to _15 have no alias.
        /// </summary>
        eltBarcode = _1,
        eltWeight = _2,
        eltPrice = _3,
        eltDate = _4,
        eltNumber = _6,
        eltText = _7,
        eltTime = _8,
        eltTextCode = _9,
        eltNutrition = _10,
        eltHardwareInfo = _11,
        eltMltOther = _16,
        eltImage = _98,
        eltOLDLabel1 = _91,
        eltOLDLabel2 = _92,
        eltOLDLabel3 = _93,
        eltOLDLabel4 = _94,
        eltOLDLabel5 = _95,
        /// <summary>
        /// eltOLDLabel6 is 96, a value that no _N member has.
        /// </summary>
        eltOLDLabel6 = 96
    }
}
