/*
 * Builds each report's SQL from shared fragments and runs it through Fill. Fill opens a new
 * connection per call and binds the values in order as @p0, @p1 and so on, so a query's parameter
 * numbers must match the order of its arguments. Code filters take the form (@pN = '' or column =
 * @pN), so an empty code drops that filter. The monthly grid and the point detail queries share
 * the audit joins, the month test and the point select, differing only in their where clauses.
 * GetValue reads a single value for the lookups in Helper and PKMaster.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using Npgsql;

namespace CeaseFireLibrary
{
    /// <summary>
    /// The report queries, each a parameterised PostgreSQL query on the FMS connection string.
    /// An empty office, item or supplier code means all of them. Offices, items and employees come
    /// back as "Name [CODE]" and dates as dd/MM/yyyy, the forms the pages read back.
    /// </summary>
    public static class InformationManager
    {
        /// <summary>
        /// Audit types go in as one array parameter matched with = any(...). This is why the job
        /// skill reports count and list work and behaviour audits together.
        /// </summary>
        private static readonly string[] FmsAudit = { "FMS AUDIT" };
        private static readonly string[] JobSkillAudit = { "JOB SKILL AUDIT OF WORK", "JOB SKILL AUDIT OF BEHAVIOUR" };
        private static readonly string[] SupervisorAudit = { "SUPERVISOR AUDIT" };

        /// <summary>
        /// Helper.GetCode reduces the "Name [CODE]" text of these three columns back to its code.
        /// </summary>
        private const string OfficeName = "o.office_name || ' [' || o.office_code || ']' as \"Office\"";
        private const string ItemName = "i.item_name || ' [' || i.item_code || ']' as \"Item\"";
        private const string EmployeeName = "e.employee_name || ' [' || e.employee_code || ']' as \"Employee\"";
        /// <summary>
        /// Starts and ends with a space so it can sit between "from audit a" and "where" with no
        /// other spacing.
        /// </summary>
        private const string AuditJoins = " join office o on o.office_code = a.office_code join employee e on e.employee_id = a.employee_id ";
        private const string InMonth = " extract(month from a.audit_date) = @p3 and extract(year from a.audit_date) = @p4 ";
        /// <summary>
        /// The select and joins shared by the point detail queries; each caller appends its own
        /// where clause and order right after AuditJoins.
        /// </summary>
        private const string AuditPoints = "select to_char(a.audit_date, 'DD/MM/YYYY') as \"Audit Date\", " + OfficeName + ", " + EmployeeName
            + ", a.auditor as \"Auditor\", p.point as \"Point\", p.result as \"Result\", p.remarks as \"Remarks\", p.video_path as \"VideoPath\", p.image_path as \"ImagePath\""
            + " from audit_point p join audit a on a.audit_id = p.audit_id" + AuditJoins;

        #region Stock
        /// <summary>
        /// Per office and item: purchased, consumed and balance = purchased - consumed.
        /// </summary>
        public static DataSet GetItemInventory(string officeCode, string itemCode)
        {
            // Takes every office and item pair from either table with union, so an item only
            // bought or only used still shows. Each table is summed in its own subquery before the
            // left joins, so joining raw rows cannot multiply the sums. A missing side counts as
            // 0: HO1's Floor Mop, bought 10 and never used, gives 10, 0, 10.
            return Fill("select " + OfficeName + ", " + ItemName + ", i.unit as \"Unit\", coalesce(p.quantity, 0) as \"Purchased\", coalesce(c.quantity, 0) as \"Consumed\","
                + " coalesce(p.quantity, 0) - coalesce(c.quantity, 0) as \"Balance\""
                + " from (select office_code, item_code from purchase union select office_code, item_code from consumption) k"
                + " join office o on o.office_code = k.office_code join item i on i.item_code = k.item_code"
                + " left join (select office_code, item_code, sum(quantity) as quantity from purchase group by office_code, item_code) p on p.office_code = k.office_code and p.item_code = k.item_code"
                + " left join (select office_code, item_code, sum(quantity) as quantity from consumption group by office_code, item_code) c on c.office_code = k.office_code and c.item_code = k.item_code"
                + " where (@p0 = '' or k.office_code = @p0) and (@p1 = '' or k.item_code = @p1)"
                + " order by o.office_name, i.item_name", officeCode, itemCode);
        }

        public static DataSet GetItemConsumptionReport(string officeCode, string itemCode, DateTime fromDate, DateTime toDate)
        {
            // Between includes both dates; officeCode, itemCode, fromDate and toDate bind to @p0
            // through @p3.
            return Fill("select to_char(c.consumption_date, 'DD/MM/YYYY') as \"Date\", " + OfficeName + ", " + ItemName + ", i.unit as \"Unit\", c.quantity as \"Quantity\", c.remarks as \"Remarks\""
                + " from consumption c join office o on o.office_code = c.office_code join item i on i.item_code = c.item_code"
                + " where (@p0 = '' or c.office_code = @p0) and (@p1 = '' or c.item_code = @p1) and c.consumption_date between @p2::date and @p3::date"
                + " order by c.consumption_date, o.office_name, i.item_name", officeCode, itemCode, fromDate, toDate);
        }

        /// <summary>
        /// The purchases of the date range, amount = quantity x rate.
        /// </summary>
        public static DataSet GetPurchaseRegister(string officeCode, string itemCode, DateTime fromDate, DateTime toDate, string supplierCode)
        {
            // The supplier filter is @p4, the last value, after the two dates.
            return Fill("select p.bill_no as \"Bill No\", to_char(p.purchase_date, 'DD/MM/YYYY') as \"Date\", " + OfficeName + ", s.supplier_name || ' [' || s.supplier_code || ']' as \"Supplier\", "
                + ItemName + ", p.quantity as \"Quantity\", p.rate as \"Rate\", p.quantity * p.rate as \"Amount\""
                + " from purchase p join office o on o.office_code = p.office_code join item i on i.item_code = p.item_code join supplier s on s.supplier_code = p.supplier_code"
                + " where (@p0 = '' or p.office_code = @p0) and (@p1 = '' or p.item_code = @p1) and p.purchase_date between @p2::date and @p3::date and (@p4 = '' or p.supplier_code = @p4)"
                + " order by p.purchase_date, p.bill_no", officeCode, itemCode, fromDate, toDate, supplierCode);
        }
        #endregion

        #region Monthly audits
        public static DataSet GetFMSAudit(string officeCode, int month, int year)
        {
            return GetMonthlyAudit(FmsAudit, officeCode, month, year);
        }

        public static DataSet GetJobSkillAudit(string officeCode, int month, int year)
        {
            return GetMonthlyAudit(JobSkillAudit, officeCode, month, year);
        }

        public static DataSet GetSupervisorAudit(string officeCode, int month, int year)
        {
            return GetMonthlyAudit(SupervisorAudit, officeCode, month, year);
        }

        /// <summary>
        /// One row per office and employee audited in the month: five fixed columns, then the
        /// columns "1" to "31" with the number of audits on that day, empty where none.
        /// </summary>
        private static DataSet GetMonthlyAudit(string[] auditTypes, string officeCode, int month, int year)
        {
            // Builds 31 filtered counts, one per day column. nullif turns a zero count into null
            // and coalesce turns that into '', which needs the text cast. A day with no audit is
            // therefore empty, as are days 29 to 31 in a shorter month. Two audits on the 3rd make
            // column "3" read 2.
            StringBuilder days = new StringBuilder();
            for (int day = 1; day <= 31; day++)
            {
                days.Append(", coalesce(nullif(count(*) filter (where extract(day from a.audit_date) = " + day + "), 0)::text, '') as \"" + day + "\"");
            }
            // Total counts every audit of the group in the month. Grouping by the codes as well as
            // the names keeps two offices or employees of the same name apart.
            return Fill("select " + OfficeName + ", o.office_type as \"OfficeType\", " + EmployeeName + ", e.designation as \"Designation\", count(*) as \"Total\"" + days
                + " from audit a" + AuditJoins + "where a.audit_type = any(@p0) and (@p1 = '' or a.office_code = @p1)"
                + " and extract(month from a.audit_date) = @p2 and extract(year from a.audit_date) = @p3"
                + " group by o.office_code, o.office_name, o.office_type, e.employee_code, e.employee_name, e.designation"
                + " order by o.office_name, e.employee_name", auditTypes, officeCode, month, year);
        }

        /// <summary>
        /// The FMS audit points of the employee in the month, at the office (all offices for an
        /// empty code) of the given office type.
        /// </summary>
        public static DataSet GetFMSAUDITReportDetail(string officeCode, Guid employeeID, int officeType, int month, int year)
        {
            // The office type is bound last, as @p5, because InMonth already takes @p3 and @p4.
            return Fill(AuditPoints + "where a.audit_type = any(@p0) and (@p1 = '' or a.office_code = @p1) and a.employee_id = @p2 and" + InMonth + "and o.office_type = @p5"
                + " order by a.audit_date, p.point", FmsAudit, officeCode, employeeID, month, year, officeType);
        }

        public static DataSet GetJobSkillAuditReportDetail(string officeCode, Guid employeeID, int day, int month, int year)
        {
            return GetDayAuditPoints(JobSkillAudit, officeCode, employeeID, day, month, year);
        }

        public static DataSet GetSUPERVISORAUDITReportDetail(string officeCode, Guid employeeID, int day, int month, int year)
        {
            return GetDayAuditPoints(SupervisorAudit, officeCode, employeeID, day, month, year);
        }

        private static DataSet GetDayAuditPoints(string[] auditTypes, string officeCode, Guid employeeID, int day, int month, int year)
        {
            // The day is @p5 for the same reason: InMonth holds @p3 and @p4, and the day narrows
            // the month to one date.
            return Fill(AuditPoints + "where a.audit_type = any(@p0) and (@p1 = '' or a.office_code = @p1) and a.employee_id = @p2 and" + InMonth + "and extract(day from a.audit_date) = @p5"
                + " order by a.audit_date, p.point", auditTypes, officeCode, employeeID, month, year, day);
        }
        #endregion

        #region Audit report
        /// <summary>
        /// The audits of one type at the office in the date range, with the audit id for the View
        /// link.
        /// </summary>
        public static DataSet GetAuditReport(string reportOf, string officeCode, DateTime fromDate, DateTime toDate)
        {
            // Here the type is a single string compared with =, not an array. The Points column
            // counts each audit's points in a subquery, giving 0 for an audit with none.
            return Fill("select a.audit_id as \"AuditID\", to_char(a.audit_date, 'DD/MM/YYYY') as \"Audit Date\", " + OfficeName + ", " + EmployeeName
                + ", a.auditor as \"Auditor\", a.remarks as \"Remarks\", (select count(*) from audit_point p where p.audit_id = a.audit_id) as \"Points\""
                + " from audit a" + AuditJoins + "where a.audit_type = @p0 and (@p1 = '' or a.office_code = @p1) and a.audit_date between @p2::date and @p3::date"
                + " order by a.audit_date, o.office_name", reportOf, officeCode, fromDate, toDate);
        }

        public static DataSet GetAuditReportDetails(Guid auditID, string reportOf)
        {
            // An id whose audit has another type gives no rows.
            return Fill(AuditPoints + "where a.audit_id = @p0 and a.audit_type = @p1 order by p.point", auditID, reportOf);
        }
        #endregion

        #region Data access
        /// <summary>
        /// The first value of the query's first row, null where it has no row.
        /// </summary>
        internal static object GetValue(string sql, params object[] values)
        {
            // A single select fills one table, read as Tables[0].
            DataTable table = Fill(sql, values).Tables[0];
            // A NULL column comes back as DBNull.Value, not null. GetMenuName's as-string cast
            // turns that into null, and GetEmployeeID's Guid check turns it into Guid.Empty.
            return table.Rows.Count > 0 ? table.Rows[0][0] : null;
        }

        /// <summary>
        /// Runs the query with values[i] as the parameter @pi.
        /// </summary>
        private static DataSet Fill(string sql, params object[] values)
        {
            // Every call opens its own connection from the FMS connection string and disposes it
            // together with the command and adapter; the adapter opens and closes the connection
            // itself.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["FMS"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // AddWithValue takes each parameter's type from its value, so a string[] goes
                    // as a text array for = any(...), and the SQL casts a DateTime to date.
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                DataSet result = new DataSet();
                adapter.Fill(result);
                return result;
            }
        }
        #endregion
    }
}
