/*
 * Serves the start page and a results page that receives the query q unchanged through ViewBag.q.
 */
using Search_Engine.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace Search_Engine.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult SearchResults(String q)
        {
            ViewBag.q = q;
            return View();
        }
          
    }
}
