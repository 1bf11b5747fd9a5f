/*
 * Moves data between a scale command set (tcmdname) and local database tables. Upload commands
 * reach RestoreDb, which picks an Import*FormText method. Each of these registers column-to-field
 * mappings on an Importtxts for one table and runs it on the received text file; several then copy
 * the imported values into PLU with follow-up UPDATEs. Download commands reach ExecuteDownFile,
 * which picks a *Package method that reserves a temp file through Pub.engendertmpfile and returns
 * its path. Most hand a select statement to Pub.SaveTxt, while text messages and hotkeys are
 * written as tab-separated lines here. The shared db1 object carries the transactions, and
 * OnProgress handlers are forwarded to each Importtxts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using tcmdname = VELLAVO.Class.QuanotraLs2Dll.tcmdname;
using System.IO;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    /// <summary>
    /// Each instance holds its own db1 and its own progress subscribers, so handlers must be
    /// attached to the same instance that runs the import.
    /// </summary>
    public class PackageData
    {
        /// <summary>
        /// Used for the reads, the PLU renumbering and the hotkey transaction; the salemessage,
        /// traceability and ingredients follow-ups post their UPDATEs through a separate DbClass
        /// instead.
        /// </summary>
        private DbClass db1 = new DbClass();

        /// <summary>
        /// Used for key values spliced into WHERE clauses. Digits are emitted unquoted, anything
        /// else goes through Pub.QuotedStr.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // NumberStyles.Integer allows surrounding whitespace and a leading sign. " 0012 "
            // becomes 12 and "-5" stays -5, while "A1", an empty string or a value beyond the long
            // range falls through to the quoted form.
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return Pub.QuotedStr(value);
        }

        /// <summary>
        /// Backing delegate for OnProgress, so each import can copy it onto its own Importtxts.
        /// </summary>
        private EventOnprogress onprogress;
        public event EventOnprogress OnProgress
        {
            add
            {
                // The import methods subscribe the delegate value they find at the moment they
                // run. A handler added after an import has started is not notified by that import.
                onprogress += value;
            }
            remove
            {
                onprogress -= value;
            }
        }

        /// <summary>
        /// Imports PLU rows from the text file, then renumbers the Traceability, SaleMsg and
        /// SaleMsgIdx columns of every PLU row by read position. Returns false if the import fails
        /// or any renumbering statement throws.
        /// </summary>
        public bool ImportPLUFormText(string filename)
        {
            Importtxts  FImporttxts = new Importtxts("PLU");
            FImporttxts.OnProgress += this.onprogress;
            // The first AddField argument runs from 0 to 43 and then jumps to 45, so no field is
            // registered with 44. Itemcode, the three names, ProducedDate and tracegroup are
            // registered as fsoString; all others are fsoNULL.
            FImporttxts.AddField(0, "PLUNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "Department", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "GroupNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "Itemcode", FieldStyleOption.fsoString);
            FImporttxts.AddField(4, "name1", FieldStyleOption.fsoString);
            FImporttxts.AddField(5, "name2", FieldStyleOption.fsoString);
            FImporttxts.AddField(6, "name3", FieldStyleOption.fsoString);
            FImporttxts.AddField(7, "labelno", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(8, "Auxlabeno", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(9, "barcodetype", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(10, "weightunit", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(11, "unitprice", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(12, "shelfdays", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(13, "packagerange", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(14, "packagetype", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(15, "packageweight", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(16, "Text1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(17, "Text2", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(18, "Text3", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(19, "Text4", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(20, "discounttbl", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(21, "flag1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(22, "flag2", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(23, "TareNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(24, "iceTbl", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(25, "ProducedDate", FieldStyleOption.fsoString);
            FImporttxts.AddField(26, "PackedDate", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(27, "PackedTime", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(28, "flag3", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(29, "IngredientsNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(30, "NutriFactNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(31, "OriginNo", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(32, "discount", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(33, "TareWeight", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(34, "barcodetype1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(35, "link1_discount", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(36, "link2_discount", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(37, "Text5", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(38, "Text6", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(39, "Text7", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(40, "Text8", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(41, "validdays", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(42, "limtMaxUnitpri", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(43, "tracegroup", FieldStyleOption.fsoString);
            FImporttxts.AddField(45, "packageprice", FieldStyleOption.fsoNULL);

            // The PLU import passes 0 as the second argument, whereas the department and group
            // imports pass 99.
            if (FImporttxts.Execute(filename, 0))
            {
                DataTable iv_data2 = new DataTable();
                // Reads the whole table after the import, so newly imported and existing rows are
                // both renumbered.
                iv_data2 = db1.ReadRows(iv_data2, "select * from PLU");

                int pluIdx = 0;
                string tStrSql0 = "";
                // Only statements posted through db1 after this point are covered by the rollback
                // below; Execute has already run before the transaction began.
                db1.DataLayer1.BeginTransaction();//锁表
                try
                {
                    for (int i = 0; i < iv_data2.Rows.Count; i++)
                    {
                        string sPLUNo = iv_data2.Rows[i]["PLUNo"].ToString();
                        // The row's position in a select without ORDER BY becomes its value. The
                        // third row read gets Traceability '2' (quoted) and SaleMsg and SaleMsgIdx
                        // 2 (unquoted). The key is matched through SqlNumber.
                        tStrSql0 = tStrSql0 + "update PLU set Traceability = " + Pub.QuotedStr(i.ToString()) +
                            " , SaleMsg = " + i.ToString() + " , SaleMsgIdx = " + i.ToString() +
                            " where PLUNo = " + SqlNumber(sPLUNo) + ";";
                        // The statement is appended before the check and pluIdx is incremented
                        // after it. The first flush therefore happens at i = 61 and carries 62
                        // statements (rows 0 to 61), and every later flush carries 61.
                        if (pluIdx > 60)
                        {
                            db1.PostRow(tStrSql0);
                            tStrSql0 = "";
                            pluIdx = 0;
                        }
                        pluIdx++;
                    }
                    // Posts the rest of the batch. This is an empty string when the table has no
                    // rows or when the final iteration has just flushed.
                    db1.PostRow(tStrSql0);
                    db1.DataLayer1.CommitTransaction();
                }
                catch
                { 
                    // Any exception from a batch, including the last one, undoes the posted
                    // updates, and the method reports false.
                    db1.DataLayer1.RollbackTransaction();
                    return false;
                }
                return true;
            }
            else return false;

        }


        /// <summary>
        /// Imports department names from column 0 and returns the Execute result unchanged, with 99
        /// as the second argument as in the group import.
        /// </summary>
        public bool ImportDepartmentFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("DepartMent");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "DepartmentName", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 99);
        }

        /// <summary>
        /// Imports group names from column 0, in the same form as the department import.
        /// </summary>
        public bool ImportGroupFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("GroupItem");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "Groupname", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 99);
        }


        /// <summary>
        /// Imports sale messages, then copies each message caption into PLU.SaleMsg for the PLU
        /// whose PLUNo equals the message llfcode.
        /// </summary>
        public bool ImportSalemessageFormText(string filename)//品名留言
        {
            Importtxts FImporttxts = new Importtxts("salemessage");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "llfcode", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "lines", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "totallen", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "caption", FieldStyleOption.fsoString);
            if (FImporttxts.Execute(filename, 0))
            {
                // Each UPDATE below is posted on its own through db2 without a transaction, so an
                // exception part-way leaves the earlier rows updated and propagates to the caller.
                DbClass db2 = new DbClass();
                DataTable iv_data2 = new DataTable();
                // Every salemessage row is read, not only the new ones.
                iv_data2 = db1.ReadRows(iv_data2, "select llfcode,caption from salemessage");
                for (int i = 0; i < iv_data2.Rows.Count; i++)
                {
                    string sPLUNo = iv_data2.Rows[i]["llfcode"].ToString();
                    string sPLUName = iv_data2.Rows[i]["caption"].ToString();
                    // Because ImportPLUFormText overwrites SaleMsg with the row index, the outcome
                    // depends on which of the two uploads runs last.
                    string tStrSql0 = "update PLU set SaleMsg = " + Pub.QuotedStr(sPLUName) + " where PLUNo = " + SqlNumber(sPLUNo);
                    db2.PostRow(tStrSql0);
                }

                return true;
            }
            else return false;
        }

        /// <summary>
        /// Reserves downPlu.txt and hands Pub.SaveTxt a select over every PLU row, then returns the
        /// path.
        /// </summary>
        public string PLUPackage()
        {
            string file1 = Pub.engendertmpfile("downPlu.txt");
            // Most columns are wrapped in Coalesce(…,0) so nulls come out as 0. Itemcode, the
            // names, ProducedDate, barcodetype1, the two link discounts and SaleMsgIdx are passed
            // through as stored.
            string sql = "select Coalesce(PLUNo,0) PLUNo,Coalesce(Department,0) Department,Coalesce(GroupNo,0) GroupNo,Itemcode,name1,name2,name3,Coalesce(labelno,0) labelno,Coalesce(Auxlabeno,0) Auxlabeno,Coalesce(barcodetype,0) barcodetype,";
            sql += " Coalesce(weightunit,0) weightunit,Coalesce(unitprice,0) unitprice,Coalesce(shelfdays,0) shelfdays,Coalesce(packagerange,0) packagerange,Coalesce(packagetype,0) packagetype,Coalesce(packageweight,0) packageweight,Coalesce(Text1,0) Text1,Coalesce(Text2,0) Text2,Coalesce(Text3,0) Text3,";
            sql += "Coalesce(Text4,0) Text4,Coalesce(discounttbl,0) discounttbl,Coalesce(flag1,0) flag1,Coalesce(flag2,0) flag2,Coalesce(TareNo,0) TareNo,Coalesce(iceTbl,0) iceTbl,ProducedDate,Coalesce(PackedDate,0) PackedDate,Coalesce(PackedTime,0) PackedTime,Coalesce(flag3,0) flag3,Coalesce(IngredientsNo,0) IngredientsNo,";
            sql += "Coalesce(NutriFactNo,0) NutriFactNo,Coalesce(OriginNo,0) OriginNo,Coalesce(discount,0) discount,Coalesce(TareWeight,0) TareWeight,barcodetype1,link1_discount,link2_discount,SaleMsgIdx,Coalesce(Text5,0) Text5,Coalesce(Text6,0) Text6,Coalesce(Text7,0) Text7,Coalesce(Text8,0) Text8, Coalesce(validdays,0) ";
            // A constant 0 column is placed between tracegroup and packageprice. SaleMsgIdx, which
            // the import does not register, appears after link2_discount.
            sql += "validdays,Coalesce(limtMaxUnitpri,0) limtMaxUnitpri ,Coalesce(tracegroup,0) tracegroup,0,Coalesce(packageprice,0) packageprice  from PLU";

            Pub.SaveTxt(file1, sql);

            return file1;
        }

        /// <summary>
        /// Weight units are listed in weightno order.
        /// </summary>
        public string WeightUnitPackage()
        {
            string file1 = Pub.engendertmpfile("WeightUnit.txt");
            string sql = "select WeightNo,description,WeightName from Weight order by weightno";
            Pub.SaveTxt(file1, sql);

            return file1;
        }
        /// <summary>
        /// The statement text starts with two deletes, which drop SaleMessage rows whose llfcode is
        /// null or the string '0', and ends with the select ordered by llfcode.
        /// </summary>
        public string SalemessagePackage()
        {
            string file1 = Pub.engendertmpfile("downSalemessage.txt");
            string sql = "delete from SaleMessage where llfcode is null;delete from SaleMessage where llfcode = '0';select llfcode,lines,totallen,caption,idx from salemessage order by llfcode";
            Pub.SaveTxt(file1, sql);
            return file1;
        }
        /// <summary>
        /// Imports traceability rows, then writes each row's pcode into PLU.Traceability for the
        /// PLU whose PLUNo equals llfcode. As with sale messages, this competes with the index
        /// value set by ImportPLUFormText.
        /// </summary>
        public bool ImportTraceabilityFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Traceability");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "llfcode", FieldStyleOption.fsoString);
            FImporttxts.AddField(1, "pcode", FieldStyleOption.fsoString);
            FImporttxts.AddField(2, "flag", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "pStock", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(4, "sWeight", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(5, "Total", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(6, "icount", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(7, "tracedate", FieldStyleOption.fsoString);
            FImporttxts.AddField(8, "traceBmp", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(9, "BornCountryTblIdx", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(10, "BredCountryTblIdx", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(11, "SlaughterhouseTblIdx", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(12, "CuttingHallTblIdx", FieldStyleOption.fsoNULL);

            if (FImporttxts.Execute(filename, 0))
            {
                // Posted one row at a time through db2 with no transaction or exception handling.
                DbClass db2 = new DbClass();
                DataTable iv_data2 = new DataTable();
                iv_data2 = db1.ReadRows(iv_data2, "select llfcode,pcode from Traceability");
                for (int i = 0; i < iv_data2.Rows.Count; i++)
                {
                    string sPLUNo = iv_data2.Rows[i]["llfcode"].ToString();
                    string sPLUName = iv_data2.Rows[i]["pcode"].ToString();
                    // pcode is always quoted as text, while llfcode goes through SqlNumber, so a
                    // numeric code such as "0012" matches PLUNo 12.
                    string tStrSql0 = "update PLU set Traceability = " + Pub.QuotedStr(sPLUName) + " where PLUNo = " + SqlNumber(sPLUNo);
                    db2.PostRow(tStrSql0);
                }

                return true;
            }
            else return false;
        }
        /// <summary>
        /// Nulls become 0, except tracedate, which becomes an empty string. Rows are ordered by id.
        /// </summary>
        public string TraceabilityPackage()
        {
            string file1 = Pub.engendertmpfile("downTraceability.txt");
            string sql = "select Coalesce(llfcode,0) llfcode,Coalesce(pcode,0) pcode,Coalesce(flag,0) flag,Coalesce(pStock,0) pStock,Coalesce(sWeight,0) sWeight,Coalesce(Total,0) Total,Coalesce(icount, 0) icount,Coalesce(tracedate,'') tracedate,Coalesce(traceBmp,0) traceBmp,Coalesce(BornCountryTblIdx,0) BornCountryTblIdx,Coalesce(BredCountryTblIdx,0) BredCountryTblIdx,Coalesce(SlaughterhouseTblIdx,0) SlaughterhouseTblIdx,Coalesce(CuttingHallTblIdx,0) CuttingHallTblIdx from Traceability order by id";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        /// <summary>
        /// Registers the id followed by eight type/value/shift triples (columns 1–24) and returns
        /// the Execute result directly.
        /// </summary>
        public bool ImportCustombarcodeFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("custombarcode");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "id", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "customtype1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "customvalue1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "customshift1", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(4, "customtype2", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(5, "customvalue2", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(6, "customshift2", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(7, "customtype3", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(8, "customvalue3", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(9, "customshift3", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(10, "customtype4", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(11, "customvalue4", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(12, "customshift4", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(13, "customtype5", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(14, "customvalue5", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(15, "customshift5", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(16, "customtype6", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(17, "customvalue6", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(18, "customshift6", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(19, "customtype7", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(20, "customvalue7", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(21, "customshift7", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(22, "customtype8", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(23, "customvalue8", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(24, "customshift8", FieldStyleOption.fsoNULL);

            return FImporttxts.Execute(filename, 0);
        }
        public string CustombarcodePackage()
        {
            string file1 = Pub.engendertmpfile("custombarcode.txt");
            // Exports id shifted down by 150, so a stored id of 151 goes out as 1.
            string sql = "select (id-150) id,customtype1,customvalue1,customshift1,customtype2,customvalue2,customshift2,customtype3,customvalue3,customshift3,customtype4,customvalue4,customshift4,customtype5,customvalue5,customshift5,customtype6,customvalue6,customshift6,customtype7,customvalue7,customshift7,customtype8,customvalue8,customshift8 from custombarcode";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        /// <summary>
        /// One string field, CountryName, taken from column 0.
        /// </summary>
        public bool ImportCountryFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Country");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "CountryName", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 0);
        }
        
        public string CountryPackage()
        {
            string file1 = Pub.engendertmpfile("downCountry.txt");
            string sql = "select CountryNo,CountryName from Country";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// Reserves LabAd.txt with a select over the ad messages.
        /// </summary>
        public string LabAdPackage()
        {
            string file1 = Pub.engendertmpfile("LabAd.txt");
            string sql = "select msg from ad";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// The head and foot packages both read the single headfoot table, each taking one column.
        /// </summary>
        public string HeadPackage()
        {
            string file1 = Pub.engendertmpfile("Head.txt");
            string sql = "select headmsg from headfoot";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        public string FootPackage()
        {
            string file1 = Pub.engendertmpfile("Foot.txt");
            string sql = "select footmsg from headfoot";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// Two fields: a numeric country table index and the Information text.
        /// </summary>
        public bool ImportCuttinghallFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Cuttinghall");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "countryTblIdx", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "Information", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 0);
        }
        
        public string CuttinghallPackage()
        {
            string file1 = Pub.engendertmpfile("downCuttinghall.txt");
            string sql = "select id,countryTblIdx,Information from Cuttinghall";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// Before exporting, any department name that is empty or only spaces is set to '.' and
        /// committed at once through a separate DbClass, so the database itself changes. Names that
        /// are null are left alone, because trim(null) is not equal to ''.
        /// </summary>
        public string DepartPackage()
        {
            DbClass db = new DbClass();
            string tStrSql0 = "update DepartMent set DepartmentName='.' where trim(DepartMentName)='';";
            db.PostRow(tStrSql0);
            string file1 = Pub.engendertmpfile("downDepart.txt");
            string sql = "select DeptNo,DepartmentName from DepartMent";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// The start and end date-times are registered as strings; the other nine fields are
        /// fsoNULL.
        /// </summary>
        public bool ImportDiscountFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Discount");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "itype", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "SDateTime", FieldStyleOption.fsoString);
            FImporttxts.AddField(2, "EDateTime", FieldStyleOption.fsoString);
            FImporttxts.AddField(3, "MinWeight", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(4, "MaxWeight", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(5, "MinAmt", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(6, "MaxAmt", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(7, "discount", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(8, "discountAmt", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(9, "flag", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(10, "id", FieldStyleOption.fsoNULL);
            return FImporttxts.Execute(filename, 0);
        }

        public string DiscountPackage()
        {
            string file1 = Pub.engendertmpfile("downDiscount.txt");
            string sql = "select Coalesce(itype,0) itype,Coalesce(SDateTime,0) SDateTime,Coalesce(EDateTime,0) EDateTime,";
            sql += " Coalesce(MinWeight,0) MinWeight,Coalesce(MaxWeight,0) MaxWeight,Coalesce(MinAmt,0) MinAmt,";
            sql += " Coalesce(MaxAmt,0) MaxAmt,Coalesce(discount,0) discount,Coalesce(discountAmt,0) discountAmt,Coalesce(flag,0) flag,Coalesce(id,0) id";
            // Rows with id 0 are left out, and the order uses itemindex, a column the import does
            // not register.
            sql += " from Discount where id <> 0 order by id,itemindex";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// Replaces blank group names with '.' in the database before export, in the same way as
        /// DepartPackage.
        /// </summary>
        public string GroupPackage()
        {
            DbClass db = new DbClass();
            string tStrSql0 = "update GroupItem set Groupname='.' where trim(Groupname)='';";
            db.PostRow(tStrSql0);
            string file1 = Pub.engendertmpfile("downGroup.txt");
            string sql = "select Groupno,Groupname from GroupItem";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// Imports ingredient texts, then, for each Ingredients row, sets PLU.IngredientsNo of PLU
        /// id to the text and copies id into the row's own llfcode.
        /// </summary>
        public bool ImportIngredientsFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Ingredients");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "id", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "line", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "totallen", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "Msg", FieldStyleOption.fsoString);

            if (FImporttxts.Execute(filename, 0))
            {
                DbClass db2 = new DbClass();
                DataTable iv_data2 = new DataTable();
                iv_data2 = db1.ReadRows(iv_data2, "select id,Msg from Ingredients");
                for (int i = 0; i < iv_data2.Rows.Count; i++)
                {
                    string sPLUNo = iv_data2.Rows[i]["id"].ToString();
                    string sPLUName = iv_data2.Rows[i]["Msg"].ToString();
                    // For a row with id 12 and Msg "salt", PLU 12 gets IngredientsNo 'salt' and
                    // the Ingredients row gets llfcode 12.
                    string tStrSql0 = "update PLU set IngredientsNo = " + Pub.QuotedStr(sPLUName) + " where PLUNo = " + SqlNumber(sPLUNo);
                    tStrSql0 += ";";
                    // Setting llfcode here lets IngredientsPackage keep the row. A row with id 0
                    // gets llfcode 0 and is deleted by that package's statement.
                    tStrSql0 += "update Ingredients set llfcode = " + SqlNumber(sPLUNo) + " where id = " + SqlNumber(sPLUNo) + ";";
                    db2.PostRow(tStrSql0);
                }

                return true;
            }
            else return false;
        }
        
        public string IngredientsPackage()
        {
            string file1 = Pub.engendertmpfile("Ingredients.txt");
            // Starts with deletes of rows whose llfcode is null or '0', then selects the remaining
            // rows ordered by llfcode.
            string sql = "Delete from Ingredients where llfcode is null; Delete from Ingredients where llfcode = '0';select llfcode,line,totallen,Msg from Ingredients order by llfcode";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        public bool ImportOriginFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Origin");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "OriginName", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 0);
        }
        /// <summary>
        /// Exports only the names; no identifier column is selected.
        /// </summary>
        public string OriginPackage()
        {
            string file1 = Pub.engendertmpfile("Origin.txt");
            string sql = "select OriginName from Origin";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        public bool ImportSlaughterhouseFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Slaughterhouse");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "countryTblIdx", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "House", FieldStyleOption.fsoString);
            return FImporttxts.Execute(filename, 0);
        }
        
        public string SlaughterhousePackage()
        {
            string file1 = Pub.engendertmpfile("downSlaughterHouse.txt");
            string sql = "select id,countryTblIdx,House from Slaughterhouse";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// The name is registered as a string; type, percentage and weight are fsoNULL.
        /// </summary>
        public bool ImportTaretblFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Taretbl");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "name", FieldStyleOption.fsoString);
            FImporttxts.AddField(1, "type", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "TarePercent", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "Tareweight", FieldStyleOption.fsoNULL);
            return FImporttxts.Execute(filename, 0);

        }
        
        public string TaretblPackage()
        {
            string file1 = Pub.engendertmpfile("downTaretbl.txt");
            // Includes TareNo, which the import does not register.
            string sql = "select TareNo,name,type,TarePercent,Tareweight from Taretbl";
            Pub.SaveTxt(file1, sql);
            return file1;
        }
	


        /// <summary>
        /// Writes one line per TextMsgMaintbl row in the platform default encoding: the id, the
        /// HeadMsg, then every matching TextMsgItemtbl msg, each followed by a tab.
        /// </summary>
        private void datatofile(string filename)
        {
            using (StreamWriter aWriter = new StreamWriter(filename, false, System.Text.Encoding.Default))
            {
                DbClass db = new DbClass();
                string TextMsg = ""; 

                DataSet iv_data = new DataSet();
                iv_data = db.ReadRows(iv_data, "select * from TextMsgMaintbl");
                for (int r = 0; r < iv_data.Tables[0].Rows.Count; r++)
                {
                    DataRow row = iv_data.Tables[0].Rows[r];
                    // The id is parsed and reformatted, so "007" is written as 7. A non-integer id
                    // throws and ends the file at that point.
                    int itemId = Convert.ToInt32(row["id"].ToString(), 10);
                    // An id of 3 with head "A" and items "x" and "y" gives "3\tA\tx\ty\t". The
                    // trailing tab is always present.
                    TextMsg = itemId.ToString() + '\t' + row["HeadMsg"].ToString() + '\t';
                    DataSet iv_data2 = new DataSet();
                    // One extra query runs per main row. It has no ORDER BY, so the item order is
                    // whatever the database returns.
                    iv_data2 = db.ReadRows(iv_data2, "select msg from TextMsgItemtbl where id = " + itemId.ToString());
                    for (int r2 = 0; r2 < iv_data2.Tables[0].Rows.Count; ++r2)
                    {
                        DataRow row2 = iv_data2.Tables[0].Rows[r2];
                        TextMsg = TextMsg + row2["msg"].ToString() + '\t';
                    }
                    aWriter.WriteLine(TextMsg);
                }
            }

        }

        /// <summary>
        /// Unlike the select-based packages, the data itself is written to the file here before the
        /// path is returned.
        /// </summary>
        public string TextmessagePackage()
        {
            string file1 = Pub.engendertmpfile("downTextmessage.txt");
            datatofile(file1);
            return file1;
        }
        

        /// <summary>
        /// Writes one line per button with RowIndex, UpCode and UpTypeIndex, then a second pass
        /// with the Down values. The file is the up block followed by the down block.
        /// </summary>
        private void hotkeydatatofile(string filename, PanelLayout panelLayout1)
        {
            using (StreamWriter aWriter = new StreamWriter(filename))
            {
                //db安装座标写入文件
                foreach (ButtonLayout button in panelLayout1.Buttons)
                {
                    // A button whose values throw while being formatted is skipped silently, so it
                    // has no line in that block.
                    try
                    {
                        string msg = button.RowIndex.ToString() + '\t' + button.UpCode.ToString() + '\t' + button.UpTypeIndex.ToString();
                        aWriter.WriteLine(msg);
                    }
                    catch
                    {

                    }
                }
                foreach (ButtonLayout button in panelLayout1.Buttons)
                {
                    try
                    {
                        string msg = button.RowIndex.ToString() + '\t' + button.DownCode.ToString() + '\t' + button.DownTypeIndex.ToString();
                        aWriter.WriteLine(msg);
                    }
                    catch
                    {

                    }
                }
                aWriter.Close();
            }

        }

        /// <summary>
        /// Writes the rows of tb twice: first id, UpCode and uptypeindex, then id, DownCode and
        /// downtypeindex. A table of 2 rows gives 4 lines, and an empty table gives an empty file.
        /// </summary>
        public string HotKeyPackage(DataTable tb)//热键
        {

            string file1 = Pub.engendertmpfile("downHotkey.txt");
            using (StreamWriter aWriter = new StreamWriter(file1))
            {
                int index = 0;
                for (index = 0; index < tb.Rows.Count; index++)
                {
                    DataRow row = tb.Rows[index];
                    string msg = row["id"].ToString() + '\t' + row["UpCode"].ToString() + '\t' + row["uptypeindex"].ToString();
                    aWriter.WriteLine(msg);
                }

                for (index = 0; index < tb.Rows.Count; index++)
                {
                    DataRow row = tb.Rows[index];
                    string msg = row["id"].ToString() + '\t' + row["DownCode"].ToString() + '\t' + row["downtypeindex"].ToString();
                    aWriter.WriteLine(msg);
                }
            }
            return file1;
        }

        /// <summary>
        /// Imports nutrition values. The unit and caption are strings, and PLUNo is taken from
        /// column 5.
        /// </summary>
        public bool ImportNutritionFormText(string filename)//营养成份
        {

            Importtxts FImporttxts = new Importtxts("plunutritionitem");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "elementid", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "decimalDot", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(2, "val", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "Unit", FieldStyleOption.fsoString);
            FImporttxts.AddField(4, "Caption", FieldStyleOption.fsoString);
            FImporttxts.AddField(5, "PLUNo", FieldStyleOption.fsoNULL);


            return FImporttxts.Execute(filename, 0);

        }

        public bool ImportLabAdFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("ad");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "msg", FieldStyleOption.fsoString);

            return FImporttxts.Execute(filename, 0);
        }

        /// <summary>
        /// Head and foot both go into the headfoot table through UpdateExecute, each supplying one
        /// column.
        /// </summary>
        public bool ImportHeadFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("headfoot");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "headmsg", FieldStyleOption.fsoString);

            return FImporttxts.UpdateExecute(filename, 0, false);
        }

        public bool ImportFootFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("headfoot");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "footmsg", FieldStyleOption.fsoString);
            return FImporttxts.UpdateExecute(filename, 0, false);
        }

        /// <summary>
        /// Goes through UpdateTextExecute with the name U_UploadTextmessage, rather than a
        /// table-specific Execute.
        /// </summary>
        public bool ImportTxtFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("U_UploadTextmessage");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "headmsg", FieldStyleOption.fsoString);
            return FImporttxts.UpdateTextExecute(filename, 0, false);
        }

        /// <summary>
        /// One string field, itemvalue, applied through UpdateSystemFlagExecute.
        /// </summary>
        public bool ImportSystemFlag(string filename)
        {
            Importtxts FImporttxts = new Importtxts("U_UploadSystem");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "itemvalue", FieldStyleOption.fsoString);
            return FImporttxts.UpdateSystemFlagExecute(filename, 0);
        }

        public string AdvertisingPackage()
        {
            string file1 = Pub.engendertmpfile("Advertising.txt");
            string sql = "select caption from Advertising";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        //营养成份
        public string NutritionPackage()
        {
            string file1 = Pub.engendertmpfile("Nutrition.txt");
            // This is an inner join on pluno, so items with no matching plunutritions row are left
            // out. servingsize, servingper and cnt are not prefixed with a table alias.
            string sql = "select a.pluno,a.des,servingsize,servingper,cnt,b.elementid,b.val,b.per,b.nextTblIdx,b.Unit,b.Caption,b.id ";
            // Sorting is by PLU only, so the order of items within one PLU is not fixed.
            sql += "from plunutritions a,plunutritionitem b where b.pluno=a.pluno order by a.pluno";
            Pub.SaveTxt(file1, sql);
            return file1;
        }

        /// <summary>
        /// The nutrient name and unit are strings; the id, daily value and two bit fields are
        /// fsoNULL.
        /// </summary>
        public bool ImportNutritionInfoFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("nutrElement");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "id", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "Nutrient", FieldStyleOption.fsoString);
            FImporttxts.AddField(2, "Dailyvalue", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(3, "Unit", FieldStyleOption.fsoString);
            FImporttxts.AddField(4, "bit0", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(5, "bit1", FieldStyleOption.fsoNULL);
            return FImporttxts.Execute(filename, 0);
        }
        //获取热键
        public bool ImportHotKeyFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("Hotkey");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "id", FieldStyleOption.fsoNULL);
            FImporttxts.AddField(1, "UpCaption", FieldStyleOption.fsoString);
            // Both steps always run because their results are stored first, so the hotkey file is
            // rebuilt even when the table import fails. The method reports true only if both
            // succeed.
            bool a = FImporttxts.Execute(filename, 0);
            bool b = SaveHotKeyToTxt(filename);
            return a && b;
        }
        //保存热键
        public bool SaveHotKeyToTxt(string filename)
        {
            string localpath2 = Application.StartupPath + "\\Debug\\";
            if (Directory.Exists(localpath2) == false)//如果不存在就创建文件夹
            {
                Directory.CreateDirectory(localpath2);
            }
            string filename2 = localpath2 + "Hotkeyfile.txt";
            int count = 0;
            string lineShift;
            string[] strhotkey = new string[112];
            int m = 0, i = 0;
            string lineShift2;
            if (File.Exists(filename2))
            {
                string oldfile = File.ReadAllText(filename2);
                using (StringReader _sr = new StringReader(oldfile))
                {
                    // Keeps the first line of the existing file, which is written back as the
                    // first line of the new file.
                    lineShift2 = _sr.ReadLine();
                }
                // Opening the writer truncates the file at once. This is why the early-return
                // branch writes the old text back before it leaves.
                StreamWriter outfile = new StreamWriter(filename2);
                try
                {
                    using (StreamReader infile = new StreamReader(filename))
                    {
                        while ((lineShift = infile.ReadLine()) != null)//循环读取txt内容
                        {
                            // Column 1 of each tab-separated line is the PLU code. A code of
                            // "000000" ends the reading.
                            string[] lineStr = lineShift.Split('\t');
                            if (lineStr[1] != "000000")
                                if (lineStr[1] != GetHotkeyString(lineStr[1]))
                                {
                                    if (count < 112)
                                    {
                                        // The slots start as null, so the first concatenation just
                                        // stores the PLU string.
                                        strhotkey[m] = strhotkey[m] + GetHotkeyString(lineStr[1]);
                                    }
                                    else
                                    {
                                        m = count - 112;
                                        strhotkey[m] = strhotkey[m] + GetHotkeyString(lineStr[1]) + "1;0;0;";
                                    }
                                    m++;
                                    count++;
                                    // Stops after 224 accepted lines, so any further lines in the
                                    // upload are ignored.
                                    if (count >= 224)//已经读完整个文件
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    outfile.Write(oldfile);
                                    return false;//数据已存在
                                }
                            else
                            {
                                break;
                            }
                        }
                        // When fewer than 112 lines were read, the unused slots get an empty first
                        // entry. m then ends at 112 and is reset to 0, so the next loop gives
                        // every slot an empty second entry. With 100 lines, slots 100–111 get both
                        // padding strings and slots 0–99 get only the second.
                        if (count < 112)
                        {
                            for (; m < 112; m++)
                            {
                                strhotkey[m] = strhotkey[m] + ";;0;Arial;8;0;-16777216;-1;";
                            }
                            m = m - 112;
                        }
                        // When 112 to 223 lines were read, this pads only the slots that received
                        // no second entry. With 150 lines, m is 38 here, so slots 38–111 are
                        // padded. With exactly 112 or 224 lines, m is 112 and nothing is added.
                        for (; m < 112; m++)
                        {
                            strhotkey[m] = strhotkey[m] + ";;0;Arial;8;0;-16777216;-1;0;0;0;";
                        }
                        if (lineShift2 == null || lineShift2 == "")//页面　无名称
                        {
                            // Header used when the old file's first line is empty or missing.
                            lineShift2 = "0;8;14";
                        }
                        db1.DataLayer1.BeginTransaction();//锁表
                        try
                        {
                            // Every Hotkey row is deleted and all 112 slots are inserted inside
                            // one transaction on db1. Any failure rolls both back and returns
                            // false, and the finally block still closes the file.
                            string tStrSql0 = "Delete from Hotkey;";
                            db1.PostRow(tStrSql0);
                            outfile.WriteLine(lineShift2);
                            // The text file gets the header plus 112 lines, written in step with
                            // the inserts.
                            for (; i < 112; i++)
                            {
                                outfile.WriteLine(strhotkey[i]);
                                SaveHotKeyToDb(strhotkey[i]);
                            }
                            db1.DataLayer1.CommitTransaction();
                        }
                        catch
                        {
                            db1.DataLayer1.RollbackTransaction();
                            return false;
                        }
                    }
                }
                finally
                {
                    outfile.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the PLU whose number is str and formats "name1;PLUNo;unitprice" followed by
        /// fixed font and style fields. If no row is found, str is returned unchanged.
        /// </summary>
        public string GetHotkeyString(string str)
        {
            DataSet iv_data = new DataSet();
            iv_data.Clear();
            // Parsed as base 10, so "000123" queries PLU 123. A non-numeric code throws and
            // propagates to the caller.
            int pno = Convert.ToInt32(str, 10);
            string sql1 = "Select name1,PLUNo,unitprice from PLU where PLUNo=" + Convert.ToString(pno) + ";";
            iv_data = db1.ReadRows(iv_data, sql1);

            // Only the first returned row is used.
            if (iv_data.Tables[0].Rows.Count > 0)
            {
                str = iv_data.Tables[0].Rows[0][0].ToString() + ";" + iv_data.Tables[0].Rows[0][1].ToString() + ";" + iv_data.Tables[0].Rows[0][2].ToString();
                str = str + ";Arial;8;0;-16777216;-1;";
            }
            return str;
        }

        /// <summary>
        /// Splits a slot string on ';' and inserts the parts positionally into Hotkey after a
        /// leading '0', doubling any single quotes. It always returns true; exceptions from PostRow
        /// propagate.
        /// </summary>
        public bool SaveHotKeyToDb(string s)
        {
            string sqlstr;
            string[] str = s.Split(';');
            sqlstr = "Insert into Hotkey Values ('0',";
            int n = 0;
            // Slot strings end with ';', so the last split element is empty and is skipped by
            // stopping at Length - 2. "a;b;c;" splits into four parts and yields Insert into
            // Hotkey Values ('0','a','b','c').
            for (; n < str.Length - 2; n++)
            {
                sqlstr = sqlstr + "'" + str[n].Replace("'", "''") + "',";
            }
            sqlstr = sqlstr + "'" + str[n].Replace("'", "''") + "');";
            db1.PostRow(sqlstr);
            return true;
        }

        /// <summary>
        /// Imports scale names, baud rates and scale types, all as strings, and returns the Execute
        /// result.
        /// </summary>
        public bool ImportScaleTypeFormText(string filename)
        {
            Importtxts FImporttxts = new Importtxts("LP1_Config");
            FImporttxts.OnProgress += this.onprogress;
            FImporttxts.AddField(0, "scale_name", FieldStyleOption.fsoString);
            FImporttxts.AddField(1, "baudrate", FieldStyleOption.fsoString);
            FImporttxts.AddField(2, "scale_type", FieldStyleOption.fsoString);
            if (FImporttxts.Execute(filename, 0))
            {
                return true;
            }
            else return false;
        }

        public string NutritionInfoPackage()
        {
            string file1 = Pub.engendertmpfile("NutritionInfo.txt");
            // Capped at 20 rows, with no ORDER BY to decide which 20.
            string sql = "select * from nutrElement limit 20";
            Pub.SaveTxt(file1, sql);
            return file1;
        }


        public string SystemflagPackage()
        {
            string file1 = Pub.engendertmpfile("Systemflag.txt");
            string sql = "select id,adr,itemvalue,length from Systemflag";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        public string Busent_Package()
        {
            string file1 = Pub.engendertmpfile("Busent.txt");
            string sql = "select CardNo,StallRecNo,StallName,IdNo,LinkPhone from Ch_Busent";
            Pub.SaveTxt(file1, sql);

            return file1;
        }
        public string Market_Package()
        {
            string file1 = Pub.engendertmpfile("Market.txt");
            string sql = "select No,MkName,StallNo from Ch_Market";
            Pub.SaveTxt(file1, sql);

            return file1;
        }
        public string ChinaTrace_Package()
        {
            string file1 = Pub.engendertmpfile("Trace.txt");
            string sql = "select GroupNo,BusentCode,traceCode,pcode,intoStock,intoDate,useful_life,ProducingArea,Remark,floatrate,otherwise,saleWeight,saleCount,saleAmt from Ch_Trace";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        public string LP1_ScalePackage()
        {
            string file1 = Pub.engendertmpfile("LP1Config.txt");
            // Only scales marked with scale_sel = 1 are included.
            string sql = "select scale_name from LP1_Config where scale_sel=1";
            Pub.SaveTxt(file1, sql);

            return file1;
        }

        /// <summary>
        /// Builds a receive-file path from the command's enum name. For example, U_UploadPLUData
        /// with ex "1" gives engendertmpfile("U_UploadPLUData") + "1.txt". No file is opened here.
        /// </summary>
        public string ExecuteUpFile(tcmdname cmd, string ex = "")
        {
            string file = Pub.engendertmpfile(cmd.ToString()) + ex + ".txt";
            
            return file;
        }

        /// <summary>
        /// Routes an uploaded file to the import for its command and returns that import's result.
        /// U_UploadCustomBarcode and any unlisted command return false without reading the file.
        /// </summary>
        public bool RestoreDb(tcmdname cmd, string filename)//还原数据库
        {
            switch (cmd)
            {
                case QuanotraLs2Dll.tcmdname.U_UploadPLUData:

                    return ImportPLUFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadDiscount:

                    return ImportDiscountFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadDepartment:

                    return ImportDepartmentFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadGroup:

                    return ImportGroupFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadCountry:

                    return ImportCountryFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadSlaughterHouse:

                    return ImportSlaughterhouseFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadCuttinghall:

                    return ImportCuttinghallFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadOrigin:

                    return ImportOriginFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadTraceability:

                    return ImportTraceabilityFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadTaretbl:

                    return ImportTaretblFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadSalemessage:

                    return ImportSalemessageFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadTextmessage:

                    return ImportTxtFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadIngredients:

                    return ImportIngredientsFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadSystem:

                    return ImportSystemFlag(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadNutrition:

                    return ImportNutritionFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadNutritionInfo:

                    return ImportNutritionInfoFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadHotkey:

                    return ImportHotKeyFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadLabAd:

                    return ImportLabAdFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadHead:

                    return ImportHeadFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadFoot:

                    return ImportFootFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadScale:
                    return ImportScaleTypeFormText(filename);
                case QuanotraLs2Dll.tcmdname.U_UploadCustomBarcode:
                    break;
                default:
                    break;
            }
            return false;
        }


        /// <summary>
        /// Routes a download command to its package method and returns the file path. An unlisted
        /// command, the two Clear commands, or downHotkey with a null e return an empty string.
        /// </summary>
        public string ExecuteDownFile(tcmdname cmd, object e)
        {

            switch (cmd)
            {
                case QuanotraLs2Dll.tcmdname.D_downloadAdvertising:
                    return AdvertisingPackage();
                case QuanotraLs2Dll.tcmdname.D_DOWNLOADWEIGHTUNIT:
                    return WeightUnitPackage();
                case QuanotraLs2Dll.tcmdname.downPlu:
                    return PLUPackage();
                case QuanotraLs2Dll.tcmdname.downDiscount:
                    return DiscountPackage();
                case QuanotraLs2Dll.tcmdname.downDepart:
                    return DepartPackage();
                case QuanotraLs2Dll.tcmdname.downGroup:
                    return GroupPackage();
                case QuanotraLs2Dll.tcmdname.downCountry:
                    return CountryPackage();
                case QuanotraLs2Dll.tcmdname.downSlaughterHouse:
                    return SlaughterhousePackage();
                case QuanotraLs2Dll.tcmdname.downCuttinghall:
                    return CuttinghallPackage();
                case QuanotraLs2Dll.tcmdname.downOrigin:
                    return OriginPackage();
                case QuanotraLs2Dll.tcmdname.downTraceability:
                    return TraceabilityPackage();
                case QuanotraLs2Dll.tcmdname.downTaretbl:
                    return TaretblPackage();
                case QuanotraLs2Dll.tcmdname.downSalemessage:
                    return SalemessagePackage();
                case QuanotraLs2Dll.tcmdname.downTextmessage:
                    return TextmessagePackage();
                case QuanotraLs2Dll.tcmdname.downLabAd:
                    return LabAdPackage();
                case QuanotraLs2Dll.tcmdname.downHead:
                    return HeadPackage();
                case QuanotraLs2Dll.tcmdname.downFoot:
                    return FootPackage();
                case QuanotraLs2Dll.tcmdname.downHotkey:
                    if (e != null)
                    {
                        // e must be a DataTable; any other non-null type makes the cast throw.
                        return HotKeyPackage((DataTable)e);
                    }
                    break;
                case QuanotraLs2Dll.tcmdname.downIngredients:
                    return IngredientsPackage();
                case QuanotraLs2Dll.tcmdname.downCustomBarcode:
                    return CustombarcodePackage();
                case QuanotraLs2Dll.tcmdname.downNutrition:
                    return NutritionPackage();
                case QuanotraLs2Dll.tcmdname.downNutritionInfo:
                    return NutritionInfoPackage();
                case QuanotraLs2Dll.tcmdname.downSystemflag:
                    return SystemflagPackage();
                case QuanotraLs2Dll.tcmdname.down_Ch_Busent:
                    return Busent_Package();
                case QuanotraLs2Dll.tcmdname.down_Ch_Market:
                    return Market_Package();
                case QuanotraLs2Dll.tcmdname.down_Ch_Trace:
                    return ChinaTrace_Package();
                case QuanotraLs2Dll.tcmdname.D_DownCheckScale:
                // Both scale commands produce the same LP1Config.txt package.
                case QuanotraLs2Dll.tcmdname.D_DownScale:
                    return LP1_ScalePackage();
                case QuanotraLs2Dll.tcmdname.ClearPLUData:
                    break;
                case QuanotraLs2Dll.tcmdname.ClearMessageData:
                    break;
                default:
                    break;
            }
            return "";
        }


    }
}
