using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DataBaseAccessLib
{
    /// <summary>
    /// Opens one connection and runs SQL on it. The provider and the connection string are set once
    /// by the calling program; every instance uses them. Failures are not thrown: they return false
    /// or null and leave the driver's message in LastMessage.
    /// </summary>
    public class DataBaseAccess
    {
        public static DbProviderFactory Factory { get; set; } = SqlClientFactory.Instance;

        public static string ConnectionString { get; set; }

        public string LastMessage { get; private set; }

        private DbConnection connection;

        public bool open()
        {
            try
            {
                connection = Factory.CreateConnection();
                connection.ConnectionString = ConnectionString;
                connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                LastMessage = ex.Message;
                return false;
            }
        }

        public void close()
        {
            connection?.Close();
        }

        public DataTable getDataTable(string sql, object obj)
        {
            try
            {
                using (DbCommand command = CreateCommand(sql, obj))
                using (DbDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
            catch (Exception ex)
            {
                LastMessage = ex.Message;
                return null;
            }
        }

        public bool executeNonQuery(string sql, object obj)
        {
            try
            {
                using (DbCommand command = CreateCommand(sql, obj))
                    command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                LastMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Binds each public property of obj that the SQL names as @property.
        /// </summary>
        private DbCommand CreateCommand(string sql, object obj)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            if (obj == null)
                return command;
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (!Regex.IsMatch(sql, "@" + property.Name + @"\b"))
                    continue;
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@" + property.Name;
                parameter.Value = property.GetValue(obj) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
