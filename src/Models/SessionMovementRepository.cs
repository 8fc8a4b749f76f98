/*
 * Keeps a per-session list of Movement objects loaded once from the database, and mirrors each
 * insert, update and delete into both that list and the database. The cached objects hold display
 * labels for severity, status, type and signal type, while database rows hold codes. Before each
 * write, convertLabelCode turns a label back into its code with a direct Oracle query. Insert,
 * Update and Delete change the session list before calling SaveChanges on the per-request context.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Web;
using System.Configuration;
using Oracle.DataAccess.Types;
using Oracle.DataAccess.Client;
using TelerikMvcApplication1.Controllers;

namespace TelerikMvcApplication1.Models
{
    public static class SessionMovementRepository
    {       
        /// <summary>
        /// Each request has its own context for its inserts, updates and deletes.
        /// </summary>
        private static Entities context { get { return (Entities)(HttpContext.Current.Items["MovementContext"] ?? (HttpContext.Current.Items["MovementContext"] = new Entities())); } }
        
        public static IList<Movement> All()
        {
            // The list is built only on the first call in a session; later calls return the same
            // list, so edits made to it last for the session.
            IList<Movement> movements = (IList<Movement>)HttpContext.Current.Session["Movements"];
            if (movements == null)
            {
                Entities entities = new Entities();
                // Stored in session before it is filled, so the loop populates the cached instance
                // itself.
                HttpContext.Current.Session["Movements"] = movements = new List<Movement>();

                foreach (MOVEMENT mv in entities.MOVEMENT.ToList())
                {
                    Movement m = new Movement();
                    m.TITLE = mv.TITLE;
                    if(mv.SEVERITY!=null)
                        m.SEVERITY_CODE = mv.SEVERITY.SEVERITY_LABEL;
                    if(mv.STATUS!=null)
                    m.STATUS_CODE = mv.STATUS.STATUS_LABEL;
                    m.REQUEST_DATE = mv.REQUEST_DATE;
                    m.DELIVERY_DATE = mv.DELIVERY_DATE;
                    m.PROCESSING_DATE = mv.PROCESSING_DATE;
                    m.CLOSING_DATE = mv.CLOSING_DATE;
                    m.IN_CHARGE = mv.IN_CHARGE;
                    if(mv.TYPE!=null)
                        m.TYPE_CODE=mv.TYPE.TYPE_LABEL;
                    m.REFERENCE = mv.REFERENCE;
                    if(mv.STATUS!=null)
                        m.STATUS_LEVEL = (int)mv.STATUS.STATUS_LEVEL.GetValueOrDefault();
                    if (mv.TYPE_SIG != null)
                        m.TYPE_CODE_SIG = mv.TYPE_SIG.TYPE_SIG_LABEL;
                    // Runs after the other fields are set because the color is derived from the
                    // filled Movement.
                    m.COLOR = DashController.findColor(m);
                        
                    movements.Add(m);

                }
            }
            
            return movements;
        }

        public static Movement One(Func<Movement, bool> predicate)
        {
            return All().Where(predicate).FirstOrDefault();
        }

        public static string Insert(Movement move)
        {
            // Prefixes the reference with the signal type code and a slash. For example, reference
            // "123" with a label whose code is "AB" becomes "AB/123", and an unmatched label gives
            // "/123". The duplicate check uses the prefixed value.
            move.REFERENCE = move.REFERENCE.Insert(0, convertLabelCode("TYPE_SIG", move.TYPE_CODE_SIG) + "/");
            // Duplicates are looked for only in the session list, not in the database.
            Movement tmp = All().Where(s => s.REFERENCE == move.REFERENCE).FirstOrDefault();
            if (tmp == null)
            {
                //insert in web cache
                All().Insert(0, move);


                //insert in context
                MOVEMENT target = new MOVEMENT();
                target.REFERENCE = move.REFERENCE;
                target.TITLE = move.TITLE;
                target.TYPE_CODE = convertLabelCode("TYPE", move.TYPE_CODE);
                target.TYPE_CODE_SIG = convertLabelCode("TYPE_SIG", move.TYPE_CODE_SIG);
                target.STATUS_CODE = convertLabelCode("STATUS", move.STATUS_CODE);
                target.SEVERITY_CODE = convertLabelCode("SEVERITY", move.SEVERITY_CODE);
                target.IN_CHARGE = move.IN_CHARGE;
                target.REQUEST_DATE = move.REQUEST_DATE;
                target.DELIVERY_DATE = move.DELIVERY_DATE;
                target.CLOSING_DATE = move.CLOSING_DATE;
                target.PROCESSING_DATE = move.PROCESSING_DATE;

                context.AddToMOVEMENT(target);

                
                context.SaveChanges();
                // An empty string means success; on a duplicate the message below is returned
                // instead.
                return "";
            }
            else
            {
                return "The reference already exists";
            }
            

        }


        public static void Update(Movement move)
        {
            // The cached copy receives labels as given, while the database row below receives
            // codes.
            Movement target = One(p => p.REFERENCE == move.REFERENCE);
            if (target != null)
            {
                target.TITLE = move.TITLE;
                target.SEVERITY_CODE = move.SEVERITY_CODE;
                target.STATUS_CODE = move.STATUS_CODE;
                target.REQUEST_DATE = move.REQUEST_DATE;
                target.DELIVERY_DATE = move.DELIVERY_DATE;
                target.PROCESSING_DATE = move.PROCESSING_DATE;
                target.CLOSING_DATE = move.CLOSING_DATE;
                target.IN_CHARGE = move.IN_CHARGE;
                target.TYPE_CODE = move.TYPE_CODE;
                target.TYPE_CODE_SIG = move.TYPE_CODE_SIG;
            }

            // First throws if no database row has this reference, whether or not the session list
            // held one.
            MOVEMENT p = context.MOVEMENT.Where(a => a.REFERENCE == move.REFERENCE).First();
            p.TITLE = move.TITLE;
            p.SEVERITY_CODE = convertLabelCode("SEVERITY", move.SEVERITY_CODE);
            p.STATUS_CODE = convertLabelCode("STATUS", move.STATUS_CODE);
            p.REQUEST_DATE = move.REQUEST_DATE;
            p.DELIVERY_DATE = move.DELIVERY_DATE;
            p.PROCESSING_DATE = move.PROCESSING_DATE;
            p.CLOSING_DATE = move.CLOSING_DATE;
            p.IN_CHARGE = move.IN_CHARGE;
            p.TYPE_CODE = convertLabelCode("TYPE", move.TYPE_CODE);
            p.TYPE_CODE_SIG = convertLabelCode("TYPE_SIG", move.TYPE_CODE_SIG);
            // Applies p's values to the entity tracked under the same key in its entity set, so
            // SaveChanges writes them.
            context.ApplyCurrentValues(p.EntityKey.EntitySetName, p);
            context.SaveChanges();
        }


        public static void Delete(Movement move)
        {
            Movement target = One(p => p.REFERENCE == move.REFERENCE);
            if (target != null)
            {
                All().Remove(target);
            }
            // Throws if the database has no such row; by then the session list has already lost
            // its entry.
            MOVEMENT p = context.MOVEMENT.Where(a => a.REFERENCE == move.REFERENCE).First();
            context.DeleteObject(p);
            context.SaveChanges();


        }
        public static string convertLabelCode(string table, string val)
        {
            using (OracleConnection con = new OracleConnection(ConfigurationManager.ConnectionStrings["FENVAVEL"].ConnectionString))
            {
                con.Open();
                // The table name is concatenated into the column and table names. For table
                // "STATUS" the query is "select STATUS_CODE from STATUS where STATUS_LABEL like
                // :val".
                string query = "select " + table + "_CODE from " + table + " where " + table + "_LABEL like :val";
                OracleCommand cmd = new OracleCommand(query, con);
                cmd.CommandType = System.Data.CommandType.Text;
                // A null label is sent as DBNull, which LIKE never matches, so the result is
                // empty.
                cmd.Parameters.Add("val", (object)val ?? DBNull.Value);
                string returnString = "";

                using (OracleDataReader reader = cmd.ExecuteReader())
                {
                    // If several labels match, the code from the last row read wins; with no match
                    // the empty string is returned.
                    while (reader.Read())
                    {
                        returnString = (string)reader[table + "_CODE"];
                    }
                }
                con.Close();


                return returnString;
            }

        }

    }
}
