using System;

namespace CeaseFireLibrary
{
    public static class PKMaster
    {
        /// <summary>
        /// The id of the employee with this code, Guid.Empty where there is none.
        /// </summary>
        public static Guid GetEmployeeID(string employeeCode)
        {
            object id = InformationManager.GetValue("select employee_id from employee where employee_code = @p0", employeeCode);
            return id is Guid ? (Guid)id : Guid.Empty;
        }
    }
}
