using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Oracle.DataAccess.Client;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    /// <summary>
    /// Each test starts on a new database made from the application's schema, and in a request
    /// with a new session, as the web server gives it.
    /// </summary>
    [Collection("database")]
    public abstract class TestDatabase
    {
        static TestDatabase()
        {
            // Mono's System.Web reads its sections from the Web.config of a hosted application: this folder.
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // |DataDirectory| of the connection strings: this folder, as App_Data is the web site's.
            AppDomain.CurrentDomain.SetData("DataDirectory", AppDomain.CurrentDomain.BaseDirectory);
        }

        protected TestDatabase()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "core.db");
            File.Delete(file);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
            NewRequest();
        }

        /// <summary>Starts a new request, with a new session.</summary>
        protected static void NewRequest()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer(
                "test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        }

        /// <summary>Runs SQL on the database as the application's own connections do.</summary>
        protected static object Sql(string sql)
        {
            OracleConnection connection = new OracleConnection("DATA SOURCE=CORE");
            OracleCommand command = new OracleCommand(sql, connection);
            connection.Open();
            try { return command.ExecuteScalar(); }
            finally { connection.Close(); }
        }

        /// <summary>The controller initialized for the current request, as MVC hands it a request.</summary>
        protected static T Controller<T>(T controller) where T : Controller
        {
            typeof(Controller).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controller, new object[] { new RequestContext(new HttpContextWrapper(HttpContext.Current), new RouteData()) });
            return controller;
        }
    }

    [CollectionDefinition("database", DisableParallelization = true)]
    public class DatabaseCollection { }
}
