/*
 * Keeps the comments of the current user's session in a list cached in session state, and mirrors
 * each insert, update and delete into the COMMENTS table. All loads that list once per session;
 * One searches it. The write methods change the cached list first and then the database row
 * through the per-request context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using System.Data;
namespace TelerikMvcApplication1.Models
{
    public static class SessionCommentRepository
    {
        /// <summary>
        /// Each request has its own context for its inserts, updates and deletes.
        /// </summary>
        static Entities context { get { return (Entities)(HttpContext.Current.Items["CommentContext"] ?? (HttpContext.Current.Items["CommentContext"] = new Entities())); } }
        
        /// <summary>
        /// On a miss, All reads the whole COMMENTS table with a separate context, copies each row
        /// into a Comment and caches the list under "Comments". Later calls return that same list
        /// object, so changes made to it last for the session.
        /// </summary>
        public static IList<Comment> All()
        {
            IList<Comment> list = (IList<Comment>)HttpContext.Current.Session["Comments"];

            if (list == null)
            {
                Entities context = new Entities();
                list = context.COMMENTS.ToList().Select(comm => new Comment
                {
                    ID_COMMENT = comm.ID_COMMENT,
                    ID_MOVEMENT = comm.ID_MOVEMENT,
                    COMMENT = comm.COMMENT,
                    DATE = comm.DATE
                }).ToList();
                HttpContext.Current.Session["Comments"]=list;
            }

            return list;

        }

        public static Comment One(Func<Comment, bool> predicate)
        {
            // A linear scan of the cached list that returns the first match, or null when nothing
            // matches.
            return All().Where(predicate).FirstOrDefault();
        }


        internal static void Update(Comment comm)
        {
            // The cached copy gets only COMMENT and DATE, while the database row also takes
            // ID_MOVEMENT.
            Comment target = One(p => p.ID_COMMENT == comm.ID_COMMENT);
            if (target != null)
            {
                target.COMMENT = comm.COMMENT;
                target.DATE = comm.DATE;
            }

            // First throws when the row is missing, and by then the cached copy has already
            // changed.
            COMMENTS commentsDB = context.COMMENTS.First(a => a.ID_COMMENT == comm.ID_COMMENT);
            commentsDB.ID_MOVEMENT = comm.ID_MOVEMENT;
                    commentsDB.DATE = comm.DATE;
                    commentsDB.COMMENT = comm.COMMENT;
             context.ApplyCurrentValues(commentsDB.EntityKey.EntitySetName, commentsDB);
            context.SaveChanges();
        }


        internal static void Insert(Comment comm)
        {
            // The number comes from the database's sequence, as the import's comments take theirs.
            comm.ID_COMMENT = context.ExecuteStoreQuery<decimal>("SELECT COMMENT_SEQ.NEXTVAL FROM DUAL").First();
            // Inserting at index 0 keeps the newest comment first in the session list.
            All().Insert(0, comm);

            COMMENTS commentsDB = new COMMENTS { 
                    ID_COMMENT= comm.ID_COMMENT,
                    ID_MOVEMENT= comm.ID_MOVEMENT,
                    COMMENT=comm.COMMENT,
                    DATE=comm.DATE
                };

            context.AddToCOMMENTS(commentsDB);
            context.SaveChanges();
        }

        internal static void Delete(Comment comm)
        {
            Comment target = One(p => p.ID_COMMENT == comm.ID_COMMENT);
            if (target != null)
            {
                // The comment leaves the session list before the database delete, so it stays gone
                // from the list even if that delete fails.
                All().Remove(target);
            }
            COMMENTS commentsDB = context.COMMENTS.First(a => a.ID_COMMENT == comm.ID_COMMENT);
            commentsDB.ID_MOVEMENT=comm.ID_MOVEMENT;
            context.DeleteObject(commentsDB);
            context.SaveChanges();
        }
    }
}
