using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace TellaVexLibrary
{
    /// <summary>
    /// Description : Reads the FMS data from the database; every value is a parameter @p0, @p1, ...
    /// </summary>
    public static class InformationManager
    {
        private static DataSet GetDataSet(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            GetAdapter(sql, values).Fill(ds);
            return ds;
        }

        internal static SqliteDataAdapter GetAdapter(string sql, params object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, new SqliteConnection(ConfigurationManager.ConnectionStrings["FMS"].ConnectionString));
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return new SqliteDataAdapter(command);
        }

        /// <summary>
        /// Description : One row of the pending counts of the office
        /// </summary>
        public static DataSet GetDashboard(int officeID, int employeeID)
        {
            return GetDataSet(@"SELECT
                (SELECT COUNT(*) FROM FMS_PurchaseIndent WHERE OfficeID = @p0 AND IsApproved = 0) AS PendingPI,
                (SELECT COUNT(*) FROM FMS_PurchaseIndent WHERE OfficeID = @p0 AND IsApproved = 1 AND IsPOCreated = 0) AS PendingPO,
                (SELECT COUNT(*) FROM FMS_Item WHERE OfficeID = @p0 AND Stock <= MinimumLevel) AS ItemMinimumLevel,
                (SELECT COUNT(*) FROM FMS_VOC WHERE OfficeID = @p0 AND IsClosed = 0) AS VOC,
                (SELECT COUNT(*) FROM FMS_Audit WHERE OfficeID = @p0 AND AuditType = 'FMS' AND IsCompleted = 0) AS Audit,
                (SELECT COUNT(*) FROM FMS_Audit WHERE OfficeID = @p0 AND AuditType = 'SUPERVISOR' AND IsCompleted = 0) AS SupervisorAudit,
                (SELECT COUNT(*) FROM FMS_Audit WHERE OfficeID = @p0 AND AuditType = 'VIRTUAL' AND IsCompleted = 0) AS VirtualAudit", officeID);
        }

        public static DataSet GetRoleWiseTag(int employeeID)
        {
            return GetDataSet("SELECT RoleWiseTag.* FROM RoleWiseTag JOIN Employee ON Employee.RoleID = RoleWiseTag.RoleID WHERE Employee.EmployeeID = @p0", employeeID);
        }

        public static DataSet GetFMSLibraryDataTypeWise(string documentType)
        {
            return GetDataSet("SELECT * FROM FMS_Library WHERE DocumentType = @p0 ORDER BY LibraryID", documentType);
        }

        /// <summary>
        /// Description : The requests not yet updated
        /// </summary>
        public static DataSet GetFMSRequest()
        {
            return GetDataSet("SELECT * FROM FMS_FMSRequest WHERE IsUpdated = 0 ORDER BY RequestDate, FMSRequestID");
        }

        /// <summary>
        /// Description : Offices in scope, those with a completed supervisor audit, and the rest;
        /// a head-office employee sees all offices
        /// </summary>
        public static DataTable GetDashboard_SupervisorAuditGraph(int officeID, int employeeID, bool isHeadOffice)
        {
            DataTable dt = new DataTable("SupervisorAuditGraph");
            GetAdapter(@"SELECT COUNT(*) AS [Total Office], TOTAL(Audited) AS [Total Audit], COUNT(*) - TOTAL(Audited) AS [Pending Audit]
                FROM (SELECT EXISTS (SELECT 1 FROM FMS_Audit WHERE FMS_Audit.OfficeID = Office.OfficeID AND AuditType = 'SUPERVISOR' AND IsCompleted = 1) AS Audited
                      FROM Office WHERE @p1 OR OfficeID = @p0)", officeID, isHeadOffice).Fill(dt);
            return dt;
        }

        /// <summary>
        /// Description : Average rating per category; a head-office employee sees all offices
        /// </summary>
        public static DataSet GetDashboard_JobSkillAuditGraph(int officeID, int employeeID, bool isHeadOffice)
        {
            return GetDataSet("SELECT Category, AVG(Rating) AS Rating FROM FMS_JobSkillAudit WHERE @p1 OR OfficeID = @p0 GROUP BY Category ORDER BY Category", officeID, isHeadOffice);
        }

        /// <summary>
        /// Description : The row of the table whose key column holds the value, or null
        /// </summary>
        public static DataRow GetDataRow(string table, string keyColumn, string keyValue)
        {
            DataSet ds = GetDataSet("SELECT * FROM [" + table + "] WHERE [" + keyColumn + "] = @p0", keyValue);
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
        }
    }
}
