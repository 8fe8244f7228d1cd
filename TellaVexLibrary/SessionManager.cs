/*
 * Keeps the signed-in employee's office ID, employee ID, code, name and head-office flag in the
 * ASP.NET session, each under a key spelled like its property. The login page's click handler sets
 * all five after a successful sign-in. Every accessor goes through HttpContext.Current, so it only
 * works while a request with session state is being handled.
 */
using System;
using System.Web;

namespace TellaVexLibrary
{
    /// <summary>
    /// Description : The signed-in employee, kept in the ASP.NET session; the sign-in page sets it
    /// </summary>
    public static class SessionManager
    {
        public static int OfficeID
        {
            // Convert.ToInt32 turns a missing entry (null) into 0, so before sign-in or after the
            // session ends this reads 0 instead of throwing.
            get { return Convert.ToInt32(HttpContext.Current.Session["OfficeID"]); }
            set { HttpContext.Current.Session["OfficeID"] = value; }
        }

        public static int EmployeeID
        {
            get { return Convert.ToInt32(HttpContext.Current.Session["EmployeeID"]); }
            set { HttpContext.Current.Session["EmployeeID"] = value; }
        }

        public static string EmployeeCode
        {
            // The as cast gives null when the entry is missing.
            get { return HttpContext.Current.Session["EmployeeCode"] as string; }
            set { HttpContext.Current.Session["EmployeeCode"] = value; }
        }

        public static string EmployeeName
        {
            get { return HttpContext.Current.Session["EmployeeName"] as string; }
            set { HttpContext.Current.Session["EmployeeName"] = value; }
        }

        public static bool IsHeadOffice
        {
            // A missing entry reads as false, because Convert.ToBoolean(null) returns false.
            get { return Convert.ToBoolean(HttpContext.Current.Session["IsHeadOffice"]); }
            set { HttpContext.Current.Session["IsHeadOffice"] = value; }
        }
    }
}
