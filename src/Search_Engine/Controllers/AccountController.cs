/*
 * Handles sign-in, sign-up, sign-off and the user page, keeping the signed-in user as a name in
 * Session["username"]. Verify and CreateAccount answer client-side forms with JSON and set that
 * key on success. Signoff clears the key, and UserInfo redirects home while it is null. Database
 * work goes through a new Account per request. The sign-in, sign-up and user pages each pass the
 * Images subfolder names, minus UserImages, to their views as ViewBag.Types.
 */
using Search_Engine.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.IO;

namespace Search_Engine.Controllers
{
    public class AccountController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult SignIn()
        {
            // Lists the immediate subfolders of the site's Images folder. The name check below is
            // case-sensitive, so a folder named userimages would still be listed.
            DirectoryInfo di = new DirectoryInfo(Server.MapPath("~/Images"));
            DirectoryInfo[] folders = di.GetDirectories();
            List<String> types = new List<String>();

            foreach (DirectoryInfo folder in folders)
            {
                if (!folder.Name.Equals("UserImages"))
                {
                    types.Add(folder.Name);
                }
            }

            ViewBag.Types = types;
            return View();
        }
        public ActionResult SignUp()
        {
            DirectoryInfo di = new DirectoryInfo(Server.MapPath("~/Images"));
            DirectoryInfo[] folders = di.GetDirectories();
            List<String> types = new List<String>();

            foreach (DirectoryInfo folder in folders)
            {
                if (!folder.Name.Equals("UserImages"))
                {
                    types.Add(folder.Name);
                }
            }

            ViewBag.Types = types;
            return View();
        }    
        public ActionResult Signoff()
        {
            // UserInfo checks this key, so clearing it makes the visitor count as signed out.
            Session["username"] = null;
            return RedirectToAction("Index", "Home");
        }        
        
        public JsonResult Verify(string UserName, string Password, string Type)
        {
            // Input is checked before any database call. An empty user name or a password shorter
            // than six characters returns {valid:false} without a lookup.
            bool valid = true;
            if (String.IsNullOrEmpty(UserName))
            {
                valid = false;
            }
            if (String.IsNullOrEmpty(Password) || Password.Length < 6)
            {
                valid = false;
            }
            if (valid)
            {
                Account a = new Account();

                if (a.Login(UserName, Password))
                {
                    Session["username"] = UserName;
                    return Json(new { url = Url.Action("Index", "Home"), valid = true });
                }                
                else
                {
                    // A failed login returns a bare string rather than an object, so the client
                    // sees no valid field in this case.
                    return Json("Please provide valid Authorization.");
                }
            }
            else
            {
                return Json(new { valid = false});
            }
        }
        public JsonResult CreateAccount(User user)
        {
            List<String> error_msgs = new List<string>();
            Account a = new Account();
            // Each failed check adds a field name. UserName can appear twice when it is both empty
            // and already taken.
            if (String.IsNullOrEmpty(user.UserName))
            {
                error_msgs.Add("UserName");
            }
            if (String.IsNullOrEmpty(user.Password) || user.Password.Length < 6)
            {
                error_msgs.Add("Password");
            }
            if (String.IsNullOrEmpty(user.Name))
            {
                error_msgs.Add("Name");
            }            
            if (a.UserExists(user.UserName))
            {
                error_msgs.Add("UserName");
            }
            
            if (error_msgs.Count > 0)
            {
                return Json(new { Errors = error_msgs, valid = false });
            }
            else
            {
                // CreateUserAndAccount replaces user.Password with the salted hash on this same
                // object before saving it.
                a.CreateUserAndAccount(user);
                Session["username"] = user.UserName;
                return Json(new { url = Url.Action("Index", "Home"), valid = true });
            }
        }
        public JsonResult CheckAvailability(string UserName)
        {
            Account a = new Account();
            // Returns true when the name is taken, so a client-side availability check reads false
            // as available.
            return Json(a.UserExists(UserName));
        } 
        public ActionResult UserInfo()
        {
            if (Session["username"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            DirectoryInfo di = new DirectoryInfo(Server.MapPath("~/Images"));
            DirectoryInfo[] folders = di.GetDirectories();
            List<String> types = new List<String>();

            foreach (DirectoryInfo folder in folders)
            {
                if (!folder.Name.Equals("UserImages"))
                {
                    types.Add(folder.Name);
                }
            }

            ViewBag.Types = types;
            Account a = new Account();
            // UserDetails returns the name unchanged, so the view's model is just the signed-in
            // user name string.
            return View(model:a.UserDetails(Session["username"].ToString()));
        }        
    }
}
