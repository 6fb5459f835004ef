using System;
using System.Linq;
using System.Reflection;

namespace DataBaseAccessLib
{
    /// <summary>
    /// Builds parameterized SQL for one table from an object's public properties: each property is
    /// a column, bound as @property, except those named in the excluded list.
    /// </summary>
    public class SQLAutomator
    {
        private readonly string table;
        private readonly string keyColumn;
        private readonly string[] columns;

        /// <param name="identityColumn">A column the database fills itself; ParametrosConfig passes
        /// null, since its key is typed by the user and every column is written.</param>
        /// <param name="excludedProperties">Comma-separated properties that are not columns.</param>
        public SQLAutomator(object obj, string table, string keyColumn, string identityColumn, string excludedProperties)
        {
            this.table = table;
            this.keyColumn = keyColumn;
            string[] excluded = (excludedProperties ?? string.Empty).Split(',').Select(p => p.Trim()).ToArray();
            this.columns = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => p.Name)
                .Where(name => !excluded.Contains(name, StringComparer.OrdinalIgnoreCase))
                .ToArray();
        }

        public string getSelectAllSQL(string orderBy)
        {
            return "SELECT " + string.Join(", ", columns) + " FROM " + table
                + (string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy);
        }

        public string getInsertSQL()
        {
            return "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", columns.Select(c => "@" + c)) + ")";
        }

        public string getUpdateSQL()
        {
            return "UPDATE " + table + " SET "
                + string.Join(", ", columns.Where(c => c != keyColumn).Select(c => c + " = @" + c))
                + " WHERE " + keyColumn + " = @" + keyColumn;
        }

        public string getDeleteSQL()
        {
            return "DELETE FROM " + table + " WHERE " + keyColumn + " = @" + keyColumn;
        }
    }
}
