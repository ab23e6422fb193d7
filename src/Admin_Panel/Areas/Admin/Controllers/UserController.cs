using System;
using System.Collections.Generic;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Mono.Data.Sqlite;

namespace Admin_Panel.Areas.Admin.Controllers
{
    public class UserController : Controller
    {
        public static readonly string Db = HostingEnvironment.MapPath("~/App_Data/AdminPanel.db");

        public ActionResult TicketAccessPermissions_Client()
        {
            return View();
        }

        [HttpPost]
        public JsonResult TicketAccessPermissionsClientData()
        {
            using (var con = Open())
                return Json(new[] { Rows(con, "select brand_id, brand_name from brand order by brand_name") });
        }

        public JsonResult GetTicketPermissionClient(int brandid)
        {
            using (var con = Open())
                return Json(Rows(con, @"select user_id, user_name, exists(select 1 from ticket_access_permission_client p
                    where p.brand_id = u.brand_id and p.user_id = u.user_id) as Per
                    from client_user u where brand_id = @brand_id order by user_id", "@brand_id", brandid), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult SaveTicketAccessPermission(int brand_id, string access_to)
        {
            try
            {
                var access = new JavaScriptSerializer().Deserialize<List<Dictionary<string, string>>>(access_to);
                using (var con = Open())
                using (var tran = con.BeginTransaction())
                {
                    foreach (var a in access)
                        Command(con, a["status"] == "1"
                            ? "insert or ignore into ticket_access_permission_client (brand_id, user_id) values (@brand_id, @user_id)"
                            : "delete from ticket_access_permission_client where brand_id = @brand_id and user_id = @user_id",
                            "@brand_id", brand_id, "@user_id", a["user_id"]).ExecuteNonQuery();
                    tran.Commit();
                }
                return Json(new { });
            }
            catch (Exception ex)
            {
                return Json(new { ErrorMessage = ex.Message });
            }
        }

        public static SqliteConnection Open()
        {
            var con = new SqliteConnection("Data Source=" + Db);
            con.Open();
            return con;
        }

        static SqliteCommand Command(SqliteConnection con, string sql, params object[] args)
        {
            var cmd = new SqliteCommand(sql, con);
            for (var i = 0; i < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            return cmd;
        }

        static List<Dictionary<string, object>> Rows(SqliteConnection con, string sql, params object[] args)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var r = Command(con, sql, args).ExecuteReader())
                while (r.Read())
                {
                    var row = new Dictionary<string, object>();
                    for (var i = 0; i < r.FieldCount; i++)
                        row[r.GetName(i)] = r.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        }
    }
}
