/*
 * Holds one item's settings as a plain data object: each property is a direct get and set over a
 * private field, with no validation, change notification or rule linking one field to another.
 * Numeric fields start at 0 and the string fields at an empty string, so text properties are not
 * null until a caller assigns null. ProduceDate is the one field without an initialiser and starts
 * at DateTime.MinValue.
 */
using System;
using System.Data.SqlClient;

namespace VELLAVO.Class
{
    public class Tplu
    {
        /// <summary>
        /// Plain int with no range check; the default 0 cannot be told apart from an assigned 0.
        /// </summary>
        private int fPLUNo = 0;

        public int PLUNo
        {
            get { return fPLUNo; }
            set { fPLUNo = value; }
        }

        private int fDepartMent = 0;

        public int DepartMent
        {
            get { return fDepartMent; }
            set { fDepartMent = value; }
        }

        private int fGroupNo = 0;

        public int GroupNo
        {
            get { return fGroupNo; }
            set { fGroupNo = value; }
        }

        private string fItemCode = "";

        public string ItemCode
        {
            get { return fItemCode; }
            set { fItemCode = value; }
        }

        private string fName1 = "";

        public string Name1
        {
            get { return fName1; }
            set { fName1 = value; }
        }

        private string fName2 = "";

        public string Name2
        {
            get { return fName2; }
            set { fName2 = value; }
        }

        private string fName3 = "";

        public string Name3
        {
            get { return fName3; }
            set { fName3 = value; }
        }

        private int flabelNo = 0;

        public int labelNo
        {
            get { return flabelNo; }
            set { flabelNo = value; }
        }

        private int fAuxlabeNo = 0;

        public int AuxlabeNo
        {
            get { return fAuxlabeNo; }
            set { fAuxlabeNo = value; }
        }

        private int fBarcodeType = 0;

        public int BarcodeType
        {
            get { return fBarcodeType; }
            set { fBarcodeType = value; }
        }

        private int fBarcodeType1 = 0;

        public int BarcodeType1
        {
            get { return fBarcodeType1; }
            set { fBarcodeType1 = value; }
        }

        private int fWeightUnit = 0;

        public int WeightUnit
        {
            get { return fWeightUnit; }
            set { fWeightUnit = value; }
        }

        /// <summary>
        /// Single-precision float, so decimal amounts such as 0.1 are stored approximately and
        /// exact equality tests on computed prices can fail.
        /// </summary>
        private float fUnitPrice = 0;

        public float UnitPrice
        {
            get { return fUnitPrice; }
            set { fUnitPrice = value; }
        }

        private int fShelfDays = 0;

        public int ShelfDays
        {
            get { return fShelfDays; }
            set { fShelfDays = value; }
        }

        private int fPackageRange = 0;

        public int PackageRange
        {
            get { return fPackageRange; }
            set { fPackageRange = value; }
        }

        private int fPackageType = 0;

        public int PackageType
        {
            get { return fPackageType; }
            set { fPackageType = value; }
        }

        private float fPackageWeight = 0;

        public float PackageWeight
        {
            get { return fPackageWeight; }
            set { fPackageWeight = value; }
        }

        /// <summary>
        /// Text1 to Text4 are int fields, not strings, and default to 0.
        /// </summary>
        private int fText1 = 0;

        public int Text1
        {
            get { return fText1; }
            set { fText1 = value; }
        }

        private int fText2 = 0;

        public int Text2
        {
            get { return fText2; }
            set { fText2 = value; }
        }

        private int fText3 = 0;

        public int Text3
        {
            get { return fText3; }
            set { fText3 = value; }
        }

        private int fText4 = 0;

        public int Text4
        {
            get { return fText4; }
            set { fText4 = value; }
        }

        private int fDiscounttbl = 0;

        public int Discounttbl
        {
            get { return fDiscounttbl; }
            set { fDiscounttbl = value; }
        }

        private int fFlag1 = 0;

        public int Flag1
        {
            get { return fFlag1; }
            set { fFlag1 = value; }
        }

        private int fFlag2 = 0;

        public int Flag2
        {
            get { return fFlag2; }
            set { fFlag2 = value; }
        }

        private int fTareNo = 0;

        public int TareNo
        {
            get { return fTareNo; }
            set { fTareNo = value; }
        }

        private int fIceTbl = 0;

        public int IceTbl
        {
            get { return fIceTbl; }
            set { fIceTbl = value; }
        }

        /// <summary>
        /// No initialiser, so until set it reads as DateTime.MinValue, unlike PackedDate and
        /// PackedTime, which are plain ints starting at 0.
        /// </summary>
        private DateTime fProduceDate;

        public DateTime ProduceDate
        {
            get { return fProduceDate; }
            set { fProduceDate = value; }
        }

        /// <summary>
        /// Stored as an int rather than a DateTime; no date encoding is applied or checked here.
        /// </summary>
        private int fPackedDate = 0;

        public int PackedDate
        {
            get { return fPackedDate; }
            set { fPackedDate = value; }
        }

        private int fPackedTime = 0;

        public int PackedTime
        {
            get { return fPackedTime; }
            set { fPackedTime = value; }
        }

        private int fFlag3 = 0;

        public int Flag3
        {
            get { return fFlag3; }
            set { fFlag3 = value; }
        }

        private int fIngredientsNo = 0;

        public int IngredientsNo
        {
            get { return fIngredientsNo; }
            set { fIngredientsNo = value; }
        }

        private int fNutriFactNo = 0;

        public int NutriFactNo
        {
            get { return fNutriFactNo; }
            set { fNutriFactNo = value; }
        }

        private int fOriginNo = 0;

        public int OriginNo
        {
            get { return fOriginNo; }
            set { fOriginNo = value; }
        }

        /// <summary>
        /// Starts as an empty string like the other string fields, so reading it before assignment
        /// never yields null.
        /// </summary>
        private string fTraceability = "";

        public string Traceability
        {
            get { return fTraceability; }
            set { fTraceability = value; }
        }

        /// <summary>
        /// Stored as given; the class applies no discount to UnitPrice or any other field.
        /// </summary>
        private float fDiscount = 0;

        public float Discount
        {
            get { return fDiscount; }
            set { fDiscount = value; }
        }

        private float fTareWeight = 0;

        public float TareWeight
        {
            get { return fTareWeight; }
            set { fTareWeight = value; }
        }

        private string fSaleMsg = "";

        public string SaleMsg
        {
            get { return fSaleMsg; }
            set { fSaleMsg = value; }
        }

        private float flink1_discount = 0;

        public float link1_discount
        {
            get { return flink1_discount; }
            set { flink1_discount = value; }
        }

        private float flink2_discount = 0;

        public float link2_discount
        {
            get { return flink2_discount; }
            set { flink2_discount = value; }
        }

        /// <summary>
        /// Float like UnitPrice; nothing here derives it from UnitPrice or PackageWeight, so
        /// callers keep these values consistent themselves.
        /// </summary>
        private float fPackageprice=0;

        public float PackagePrice
        {
            get { return fPackageprice; }
            set { fPackageprice = value; }
        }
    }



}
