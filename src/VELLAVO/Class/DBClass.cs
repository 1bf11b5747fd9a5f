/*
 * Runs SQL strings through the Wisdor data layer against the database given by the static
 * connection string. Results come back as a DataSet, a DataTable, a row count, a single string or
 * a 1/-1 status. Every method except PostRow opens its own data layer from connectionString inside
 * a using block, so the string is read at call time. PostRow instead reuses the instance data
 * layer built by the constructor.
 */
using System;

using System.Data;
using System.Windows.Forms;
using Wisdor.DataAccessLayer;

namespace VELLAVO.Class
{
    /// <summary>
    /// Class that retreives and updates data in Remote DB
    /// </summary>
    public class DbClass
    {
        /// <summary>
        /// Shared by all instances; set it before constructing or calling anything, because each
        /// call builds its connection from it.
        /// </summary>
        public static string connectionString;
        public  IDataLayer datalayer;
        /// <summary>
        /// If connectionString is null, Trim throws and the empty catch leaves datalayer null; if
        /// it is blank nothing is created either, so PostRow and DataLayer1 then have no data
        /// layer.
        /// </summary>
        public DbClass() {
            try
            {
                if (connectionString.Trim() != "")
                {
                       datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false);
                  }
            }catch
            {
            }
        }

        public IDataLayer DataLayer1
        {
            get { return datalayer; }
        }

        public DataSet ReadRows(DataSet dataset, string queryString)
        {
    
            
            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {

                return datalayer.ExecuteDataSet(queryString);
               
            }
           
            
        }

        public DataTable ReadRows(DataTable dataset, string queryString)
        {


            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {
                return datalayer.ExecuteDataTable(queryString);

            }


        }

        public int DeleteRows(string queryString)
        {
            
            
            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {
               
                // Turns the data layer's boolean result into 1 for success and -1 for failure;
                // exceptions are not caught here.
                if (datalayer.ExecuteNonQuery(queryString))
                    return 1;
                else
                    return -1;
                 
            }
        }

        /// <summary>
        /// Returns only how many rows the query produced, e.g. 3 for a three-row result.
        /// </summary>
        public int ReadRows(string queryString)
        {
            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {
              DataTable dt=   datalayer.ExecuteDataTable(queryString);
              return dt.Rows.Count;  
            }
        }

        /// <summary>
        /// Same 1/-1 mapping as DeleteRows, but any exception, including one while building the
        /// data layer, also yields -1.
        /// </summary>
        public int PostRows(string queryString)
        {
            
             try
            {
                       
            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {
               
                if (datalayer.ExecuteNonQuery(queryString))
                    return 1;
                else
                    return -1;
            
            }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Uses the constructor's data layer rather than a fresh one, so it depends on that
        /// constructor having succeeded.
        /// </summary>
        public int PostRow(string queryString)
        {
            


            if (datalayer.ExecuteNonQuery(queryString))
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text, or "" when no rows come back; a
        /// DBNull value also becomes "" through ToString.
        /// </summary>
        public string GetStr(string queryString)
        {
            using (IDataLayer datalayer = DataLayer.GetInstance(DatabaseTypes.Sql, connectionString, false))
            {
                DataTable dt = datalayer.ExecuteDataTable(queryString);
                if (dt.Rows.Count>0)
                    return dt.Rows[0][0].ToString();
                else
                    return "";
            }
        }
    }
}
