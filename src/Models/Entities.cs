/*
 * Gives Entity Framework access to eight tables through one ObjectContext. Each entity set is
 * created on first use and cached in its field. Each AddTo method queues a new entity for
 * insertion, and the caller commits it with SaveChanges. The three constructors differ only in how
 * the connection is found, and each one enables lazy loading.
 */
using System.Web;
using System.Data.Objects;
using System.Data.EntityClient;

namespace TelerikMvcApplication1.Models
{
    internal class Entities : ObjectContext
    {
        /// <summary>
        /// Backing fields stay null until the matching property is first read; each context
        /// instance has its own set.
        /// </summary>
        private ObjectSet<COMMENTS> _COMMENTS;
        private ObjectSet<IMPORT> _IMPORT;
        private ObjectSet<MANAGEMENT_RULES> _MANAGEMENT_RULES;
        private ObjectSet<MOVEMENT> _MOVEMENT;
        private ObjectSet<SEVERITY> _SEVERITY;
        private ObjectSet<STATUS> _STATUS;
        private ObjectSet<TYPE> _TYPE;
        private ObjectSet<TYPE_SIG> _TYPE_SIG;

        /// <summary>
        /// Reads the connection named Entities from the application configuration and uses Entities
        /// as the default container name. Every entity set name used below must exist in that
        /// container.
        /// </summary>
        public Entities() :
            base("name=Entities", "Entities")
        {
            // With lazy loading on, related entities are fetched when a navigation property is
            // first read, which needs this context to still be open at that moment.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        /// <summary>
        /// Takes a full connection string instead of the name of a configuration entry.
        /// </summary>
        public Entities(string connectionString) : 
            base(connectionString, "Entities")  
        {  
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Builds the context over an EntityConnection that the caller has already created.
        /// </summary>
        public Entities(System.Data.EntityClient.EntityConnection connection) :
            base(connection, "Entities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<COMMENTS> COMMENTS
        {
            get
            {
                // The null check holds no lock, so a context instance should be used from one
                // thread at a time, as ObjectContext itself requires.
                if (_COMMENTS == null)
                {
                    // The string names the entity set in the container; a name the container lacks
                    // makes CreateObjectSet throw.
                    _COMMENTS = this.CreateObjectSet<COMMENTS>("COMMENTS");
                }
                return _COMMENTS;
            }
        }

        public ObjectSet<IMPORT> IMPORT
        {
            get
            {
                if (_IMPORT == null)
                {
                    _IMPORT = this.CreateObjectSet<IMPORT>("IMPORT");
                }
                return _IMPORT;
            }
        }

        public ObjectSet<MANAGEMENT_RULES> MANAGEMENT_RULES
        {
            get
            {
                if (_MANAGEMENT_RULES == null)
                {
                    _MANAGEMENT_RULES = this.CreateObjectSet<MANAGEMENT_RULES>("MANAGEMENT_RULES");
                }
                return _MANAGEMENT_RULES;
            }
        }

        public ObjectSet<MOVEMENT> MOVEMENT
        {
            get
            {
                if (_MOVEMENT == null)
                {
                    _MOVEMENT = this.CreateObjectSet<MOVEMENT>("MOVEMENT");
                }
                return _MOVEMENT;
            }
        }

        public ObjectSet<SEVERITY> SEVERITY
        {
            get
            {
                if (_SEVERITY == null)
                {
                    _SEVERITY = this.CreateObjectSet<SEVERITY>("SEVERITY");
                }
                return _SEVERITY;
            }
        }

        public ObjectSet<STATUS> STATUS
        {
            get
            {
                if (_STATUS == null)
                {
                    _STATUS = this.CreateObjectSet<STATUS>("STATUS");
                }
                return _STATUS;
            }
        }

        public ObjectSet<TYPE> TYPE
        {
            get
            {
                if (_TYPE == null)
                {
                    _TYPE = this.CreateObjectSet<TYPE>("TYPE");
                }
                return _TYPE;
            }
        }

        public ObjectSet<TYPE_SIG> TYPE_SIG
        {
            get
            {
                if (_TYPE_SIG == null)
                {
                    _TYPE_SIG = this.CreateObjectSet<TYPE_SIG>("TYPE_SIG");
                }
                return _TYPE_SIG;
            }
        }

        /// <summary>
        /// Only marks the entity as Added in this context. Nothing reaches the database until
        /// SaveChanges, which SessionCommentRepository.Insert calls right after.
        /// </summary>
        public void AddToCOMMENTS(COMMENTS cOMMENTS)
        {
            AddObject("COMMENTS", cOMMENTS);
        }

        public void AddToIMPORT(IMPORT iMPORT)
        {
            AddObject("IMPORT", iMPORT);
        }

        public void AddToMANAGEMENT_RULES(MANAGEMENT_RULES mANAGEMENT_RULES)
        {
            AddObject("MANAGEMENT_RULES", mANAGEMENT_RULES);
        }

        public void AddToMOVEMENT(MOVEMENT mOVEMENT)
        {
            AddObject("MOVEMENT", mOVEMENT);
        }

        public void AddToSEVERITY(SEVERITY sEVERITY)
        {
            AddObject("SEVERITY", sEVERITY);
        }

        public void AddToSTATUS(STATUS sTATUS)
        {
            AddObject("STATUS", sTATUS);
        }

        public void AddToTYPE(TYPE tYPE)
        {
            AddObject("TYPE", tYPE);
        }

        public void AddToTYPE_SIG(TYPE_SIG tYPE_SIG)
        {
            AddObject("TYPE_SIG", tYPE_SIG);
        }
    }

    
}
