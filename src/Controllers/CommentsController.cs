/*
 * An MVC controller class that declares no actions or members of its own.
 */
using System.Web;
using System.Web.Mvc;

namespace TelerikMvcApplication1.Controllers
{
    public class CommentsController : Controller
    {
    }
}
