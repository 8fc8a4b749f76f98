/*
 * Imports spreadsheet files into an Oracle MOVEMENT table and a COMMENTS table, and can empty
 * MOVEMENT. Upload saves the posted file into a fixed folder, then chooses an import by file name.
 * fillInstall or fillSIG reads one worksheet through OLE DB into a DataSet and loads MOVEMENT into
 * the same DataSet with its primary key. They then insert or update one row per sheet line keyed
 * by a cleaned reference, pushing each change through the adapter. fillSIG also maps labels to
 * codes with convertLabelCode, and rebuilds a movement's comments with deleteComments and then
 * splitComments, which calls insertComments. Every Oracle call opens its own connection from the
 * "CDS" connection string.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using Oracle.DataAccess.Client;
using System.Diagnostics;
using System.Configuration;

namespace TelerikMvcApplication1.Controllers
{
    public class ImportController : Controller
    {
        //On stocke le répertoire physique pour le chemin
        const String folder = "D:\\Documents and Settings\\pelvevio\\Bureau\\Stage 2011\\QueryExtenderTest\\QueryExtenderTest\\";

        [Authorize]
        public ActionResult Import()
        {
            return View();
        }

        [Authorize]
        public ActionResult Reset()
        {
            // Runs a DELETE on MOVEMENT with no WHERE clause, so every row is removed. Then the
            // action returns to the CDSChoice page.
            using (OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString))
            {
                OracleCommand commOra = new OracleCommand("DELETE FROM MOVEMENT", cxOra);
                commOra.CommandType = System.Data.CommandType.Text;
                cxOra.Open();
                commOra.ExecuteNonQuery();
                cxOra.Close();
            }

            return RedirectToAction("CDSChoice", "Choice");
        }

        /// <summary>
        /// When no file is posted, pathFile stays empty and neither name test matches. In that case
        /// the action only logs the elapsed time and redirects.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post), Authorize]
        public ActionResult Upload(HttpPostedFileBase attachments)
        {
            String pathFile = ""; 
            if (attachments != null)
            {
                // GetFileName keeps only the bare name, dropping any client directory, so the file
                // lands in folder and fillInstall or fillSIG can find it by the same name.
                pathFile = System.IO.Path.GetFileName(attachments.FileName);
                attachments.SaveAs(folder + pathFile);
            }
            DateTime t0 = DateTime.Now;
            // The import is chosen by substring of the file name. "Installation" is tested first,
            // so a name containing both words runs only the installation import. Other names are
            // saved but not imported.
            if (pathFile.Contains("Installation"))
            {
                fillInstall("Batch 4 - Installation", pathFile);
            }
            else if (pathFile.Contains("SIG"))
            {
                // A SIG workbook is imported from two sheets in turn, AR and then TO. Each sheet
                // name is also stored as TYPE_CODE_SIG on the rows it produces.
                fillSIG("AR", pathFile);
                fillSIG("TO", pathFile);  
            }

            TimeSpan interval = DateTime.Now.Subtract(t0);
            Debug.WriteLine("L'execution a duré " + interval.Hours + " h" + interval.Minutes + " mns" + interval.Seconds + "." + interval.Milliseconds + "s");           
            return RedirectToAction("CDSChoice", "Choice");
        }

        /// <summary>
        /// Imports an installation sheet. Column 2 is the reference, column 0 the request date,
        /// column 1 the delivery date and column 3 the title. TYPE_CODE is always set to IN.
        /// </summary>
        public void fillInstall(string excelSheet, string name)
        {
            int compteur = 0 ;
            //On créer une connexion
            OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString);
            //On créer un dataadapter
            OracleDataAdapter daOra = new OracleDataAdapter("select SEVERITY_CODE,STATUS_CODE,TYPE_CODE_SIG,TYPE_CODE,REQUEST_DATE,PROCESSING_DATE,DELIVERY_DATE,CLOSING_DATE,IN_CHARGE,TITLE,REFERENCE from MOVEMENT", cxOra);
            // The command builder derives the INSERT and UPDATE commands that daOra.Update uses
            // from the select statement and the primary key.
            OracleCommandBuilder cbOra = new OracleCommandBuilder(daOra);
            //On créer un dataset
            DataSet dsOra = GetfichierFeuilleFichierExcel(folder+name, excelSheet);
            //On rempli le datadapter
            daOra.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            daOra.Fill(dsOra, "MOVEMENT");

            DataRow row;
            DataTable dt = dsOra.Tables["MOVEMENT"];
            DataTable table = dsOra.Tables[0];
            String rowRef;

            foreach (DataRow tablerow in table.Rows)
            {
                // Sheet lines with an empty reference cell are skipped.
                if (!tablerow[2].ToString().Equals(""))
                {
                    // Trimming and removing slashes gives the key value. For example, a cell "
                    // AB/123 " becomes "AB123", which is then looked up in MOVEMENT.
                    rowRef = tablerow[2].ToString().Trim().Replace("/", "");
                    if (!dt.Rows.Contains(rowRef))
                    {
                        row = dt.NewRow();
                        row["REFERENCE"] = rowRef;
                        // A date cell is copied only when the OLE DB reader typed it as DateTime.
                        // Text or empty cells leave the column as it is: unset on a new row, or
                        // the stored value on an existing one.
                        if (tablerow[0].GetType().Equals(typeof(DateTime))) row["REQUEST_DATE"] = tablerow[0];
                        row["TYPE_CODE"] = "IN";
                        if (tablerow[1].GetType().Equals(typeof(DateTime))) row["DELIVERY_DATE"] = tablerow[1];
                        row["TITLE"] = tablerow[3];
                    
                        dt.Rows.Add(row);
                    }
                    else
                    {
                        compteur ++;
                        dt.Rows.Find(rowRef).SetField<String>("REFERENCE", rowRef);
                        if (tablerow[0].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("REQUEST_DATE", tablerow[0]);
                        dt.Rows.Find(rowRef).SetField<String>("TYPE_CODE", "IN");
                        if (tablerow[1].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("DELIVERY_DATE", tablerow[1]);
                        dt.Rows.Find(rowRef).SetField<object>("TITLE", tablerow[3]);
                    }
                    // This runs once per sheet line and sends every pending added or modified
                    // MOVEMENT row to Oracle. cxOra is never opened here, so the adapter opens and
                    // closes the connection itself on each call.
                    daOra.Update(dsOra, "MOVEMENT");                    
                }
            }
            cxOra.Close();
        }

        /// <summary>
        /// Imports one SIG sheet. Columns map as follows: 0 reference, 1 person in charge, 2
        /// processing date, 4 severity label, 5 title, 6 status label, 7 comment text, 8 closing
        /// date, 9 request date and 10 delivery date. TYPE_CODE is SI and TYPE_CODE_SIG is the
        /// sheet name.
        /// </summary>
        public void fillSIG(String excelSheet, String name)
        {
            int compteur = 0;
            
            //On créer une connexion
            OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString);
            //On créer un dataadapter
            OracleDataAdapter daOra = new OracleDataAdapter("select SEVERITY_CODE,STATUS_CODE,TYPE_CODE_SIG,TYPE_CODE,REQUEST_DATE,PROCESSING_DATE,DELIVERY_DATE,CLOSING_DATE,IN_CHARGE,TITLE,REFERENCE from MOVEMENT", cxOra);

            OracleCommandBuilder cbOra = new OracleCommandBuilder(daOra);
            //On créer un dataset
            DataSet dsOra = GetfichierFeuilleFichierExcel(folder + name, excelSheet);
            //On rempli le datadapter
            daOra.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            daOra.Fill(dsOra, "MOVEMENT");
            
            DataRow row;
            DataTable dt = dsOra.Tables["MOVEMENT"];
            DataTable table = dsOra.Tables[0];
            String rowRef;
            
            foreach (DataRow tablerow in table.Rows)
            {
                if(!tablerow[0].ToString().Equals(""))
                {
                    rowRef = tablerow[0].ToString().Trim().Replace("/", "");
                    if (!dt.Rows.Contains(rowRef))
                    {
                        row = dt.NewRow();
                        row["REFERENCE"] = rowRef;  
                        // Severity and status labels are turned into codes through their lookup
                        // tables. A label with no match stores an empty string.
                        row["SEVERITY_CODE"] = convertLabelCode("SEVERITY", tablerow[4].ToString());
                        row["STATUS_CODE"] = convertLabelCode("STATUS", tablerow[6].ToString());
                        row["TYPE_CODE_SIG"] = excelSheet;
                        if (tablerow[9].GetType().Equals(typeof(DateTime))) row["REQUEST_DATE"] = tablerow[9];
                        if (tablerow[2].GetType().Equals(typeof(DateTime))) row["PROCESSING_DATE"] = tablerow[2];
                        row["TYPE_CODE"] = "SI";
                        if (tablerow[10].GetType().Equals(typeof(DateTime))) row["DELIVERY_DATE"] = tablerow[10];
                        if (tablerow[8].GetType().Equals(typeof(DateTime))) row["CLOSING_DATE"] = tablerow[8];
                        row["IN_CHARGE"] = tablerow[1];
                        row["TITLE"] = tablerow[5];                 
                    
                        dt.Rows.Add(row);
                    }
                    else
                    {
                        compteur++;
                        // For a reference already in MOVEMENT, its existing comments are deleted
                        // first. splitComments below then recreates them from the sheet instead of
                        // adding duplicates.
                        deleteComments(rowRef);
                        dt.Rows.Find(rowRef).SetField<String>("REFERENCE", rowRef);
                        dt.Rows.Find(rowRef).SetField<String>("SEVERITY_CODE", convertLabelCode("SEVERITY", tablerow[4].ToString()));
                        dt.Rows.Find(rowRef).SetField<String>("STATUS_CODE", convertLabelCode("STATUS", tablerow[6].ToString()));
                        dt.Rows.Find(rowRef).SetField<String>("TYPE_CODE_SIG", excelSheet);
                        if (tablerow[9].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("REQUEST_DATE", tablerow[9]);
                        if (tablerow[2].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("PROCESSING_DATE", tablerow[2]);
                        dt.Rows.Find(rowRef).SetField<String>("TYPE_CODE", "SI");
                        if (tablerow[10].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("DELIVERY_DATE", tablerow[10]);
                        if (tablerow[8].GetType().Equals(typeof(DateTime))) dt.Rows.Find(rowRef).SetField<object>("CLOSING_DATE", tablerow[8]);                       
                        dt.Rows.Find(rowRef).SetField<object>("IN_CHARGE", tablerow[1]);
                        dt.Rows.Find(rowRef).SetField<object>("TITLE", tablerow[5]); 
                    }
                    
                    // The movement row is written before its comments are inserted. Every COMMENTS
                    // row for this reference is therefore created after the matching MOVEMENT row
                    // has been sent.
                    daOra.Update(dsOra, "MOVEMENT");
                    //Split les commentaires
                    splitComments(tablerow[7].ToString(), rowRef);
                }
            }
            cxOra.Close();
        }

        /// <summary>
        /// Deletes all COMMENTS rows whose ID_MOVEMENT equals the given reference. The reference is
        /// a bound parameter and the call uses its own connection.
        /// </summary>
        private void deleteComments(String id)
        {
            String del ="DELETE FROM COMMENTS WHERE ID_MOVEMENT = :id";
            using (OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString))
            {
                OracleCommand commOra = new OracleCommand(del, cxOra);
                commOra.CommandType = System.Data.CommandType.Text;
                // BindByName makes ODP.NET match parameters to placeholders by name, :id, rather
                // than by position.
                commOra.BindByName = true;
                commOra.Parameters.Add(new OracleParameter("id", id));
                cxOra.Open();
                commOra.ExecuteNonQuery();
                cxOra.Close();
            }
        }

        /// <summary>
        /// Looks up a code in the table the caller names. For example, "SEVERITY" builds: select
        /// SEVERITY_CODE from SEVERITY where SEVERITY_LABEL like :val. The table name is
        /// concatenated into the SQL, and the callers here pass only SEVERITY and STATUS. The label
        /// is bound, and LIKE treats any % or _ in it as wildcards.
        /// </summary>
        public String convertLabelCode(String table, String val)
        {
            using (OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString))
            {
                //Pour ouvrir la connexion avec la base de données Oracle
                cxOra.Open();
                //Pour construire la requête sql de conversion
                String commande = "select " + table + "_CODE from " + table + " where " + table + "_LABEL like :val";
                OracleCommand requeteOra = new OracleCommand(commande, cxOra);
                requeteOra.CommandType = System.Data.CommandType.Text;
                requeteOra.BindByName = true;
                requeteOra.Parameters.Add(new OracleParameter("val", val));
                String code = "";
                //On récupère les résultats de la requête
                using (OracleDataReader reader = requeteOra.ExecuteReader())
                {
                    // When several rows match, the last one read wins. When no row matches, the
                    // empty string is returned.
                    while (reader.Read())
                    {
                        code = (String) reader[table + "_CODE"];
                    }
                }
                //On ferme la connexion  
                cxOra.Close(); 
                return code;
            }
        }

        /// <summary>
        /// Reads one worksheet of an Excel 97-2003 file through the Jet OLE DB provider into a new
        /// DataSet. The first row gives the column names. An empty DataSet comes back when either
        /// argument is empty or the file does not exist.
        /// </summary>
        public DataSet GetfichierFeuilleFichierExcel(string strCheminFichier, string strNomFeuilleExcel)
        {
            // The path goes through DbConnectionStringBuilder so it is quoted correctly in the
            // connection string. The Extended Properties value is wrapped in double quotes because
            // it contains its own semicolons.
            string strProviderConnexion = "Provider=Microsoft.Jet.OLEDB.4.0;" + new System.Data.Common.DbConnectionStringBuilder { { "Data Source", strCheminFichier } }.ConnectionString + ";Extended Properties=" + '"' + @"Excel 8.0;HDR=Yes;" + '"' + ";";
            DataTable dtbleFichierExcel = null;
            System.Data.OleDb.OleDbConnection cnxFichierExcel = new System.Data.OleDb.OleDbConnection(strProviderConnexion);
            System.Data.OleDb.OleDbCommand commandFichierExcel = null;
            System.Data.OleDb.OleDbDataAdapter dadapterFichierExcel = null;
            DataSet dstblFichierExcel = new DataSet(); // La variable que nous retournerons.

            // Vérification des paramètres.
            if (strCheminFichier != string.Empty && strNomFeuilleExcel != string.Empty)
            {
                if (System.IO.File.Exists(strCheminFichier))
                {
                    cnxFichierExcel.Open();
                    // Jet names a worksheet as [SheetName$], so the sheet name goes inside the
                    // brackets followed by a dollar sign.
                    commandFichierExcel = new System.Data.OleDb.OleDbCommand("SELECT * FROM [" + strNomFeuilleExcel + "$]", cnxFichierExcel);
                    dadapterFichierExcel = new System.Data.OleDb.OleDbDataAdapter();
                    dadapterFichierExcel.SelectCommand = commandFichierExcel;
                    // The finally block closes the connection and disposes the command and adapter
                    // even when Fill throws. The exception still reaches the caller.
                    try
                    {
                        dadapterFichierExcel.Fill(dstblFichierExcel);

                        if (dstblFichierExcel != null && dstblFichierExcel.Tables != null)
                            dtbleFichierExcel = dstblFichierExcel.Tables[0];
                        else
                            dtbleFichierExcel = null;
                    }
                    finally
                    {
                        cnxFichierExcel.Close();
                        commandFichierExcel.Dispose();
                        dadapterFichierExcel.Dispose();
                    }
                }
            }
            return dstblFichierExcel;
        }

        /// <summary>
        /// Inserts one comment, taking ID_COMMENT from the sequence COMMENT_SEQ. COMMENT and DATE
        /// are quoted because they are Oracle reserved words. The date is bound as the string it
        /// was read as.
        /// </summary>
        public void insertComments(string commDate, string comm, string idMove)
        {
            String add = "INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT, \"COMMENT\", \"DATE\") VALUES (COMMENT_SEQ.NEXTVAL,:idMove,:comm,:commDate)";
            using (OracleConnection cxOra = new OracleConnection(ConfigurationManager.ConnectionStrings["CDS"].ConnectionString))
            {
                OracleCommand commOra = new OracleCommand(add, cxOra);
                commOra.CommandType = System.Data.CommandType.Text;
                commOra.BindByName = true;
                commOra.Parameters.Add(new OracleParameter("idMove", idMove));
                commOra.Parameters.Add(new OracleParameter("comm", comm));
                commOra.Parameters.Add(new OracleParameter("commDate", commDate));
                cxOra.Open();
                commOra.ExecuteNonQuery();
                cxOra.Close();           
            }
        }

        /// <summary>
        /// Splits a cell into comments, each starting with a dd/mm/yyyy date on its own line. For
        /// example, "01/02/2011\nfoo\n03/02/2011\nbar" matches at 0 and 15. Step 1 inserts
        /// ("01/02/2011", comm.Substring(11, 4) = "foo\n"). The final step inserts ("03/02/2011",
        /// comm.Substring(26) = "bar"). Text before the first date is dropped, and a cell with no
        /// date inserts nothing.
        /// </summary>
        public void splitComments(String comm, String idMove)
        {
            String[] row;
            int[] index;
            MatchCollection matches;
            // A match is ten date characters plus a line feed, eleven in all. That is why 11 is
            // added to a match index to reach the comment text, and Substring(0, 10) gives the
            // date. A date followed by \r\n does not match.
            Regex regex = new Regex(@"([0-9]{2}/[0-9]{2}/[0-9]{4})" + "\n");
            matches = regex.Matches(comm);
            if (matches.Count != 0)
            {
                row = new String[matches.Count];
                index = new int[matches.Count];
                // The loop runs one step past the last match. Steps 0 to Count-1 record each match
                // and, from step 1 on, emit the text ending at that match. The extra step emits
                // everything after the last match.
                for (int j = 0; j <= matches.Count; j++)
                {
                    if (j == matches.Count)
                    {

                        insertComments(row[j - 1].Substring(0, 10), comm.Substring(index[j - 1] + 11), idMove);
                    }
                    else
                    {
                        row[j] = matches[j].Value;
                        index[j] = matches[j].Index;

                        if (j != 0)
                        {
                            String c = comm.Substring(index[j - 1] + 11, index[j] - index[j - 1] - 11);
                            String d = row[j - 1].Substring(0, 10);
                            // An empty segment between two consecutive dates is skipped, so no
                            // blank comment is stored for it.
                            if (c != "") insertComments(d, c, idMove);
                        }
                    }
                }
            }
        }
    }
}
