using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;

namespace PosCommons.Database
{
    /// <summary>
    /// Runs SQL against the configured database and maps its rows onto models.
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// ADO.NET provider; SQL Server unless another one (such as SQLite) is set.
        /// </summary>
        public static DbProviderFactory ProviderFactory { get; set; } = SqlClientFactory.Instance;

        /// <summary>
        /// Runs the SQL with its parameters and sets, for each column of each row, the property of T with the
        /// same name; NULLs and columns with no writable property are left alone. Exceptions propagate.
        /// </summary>
        public List<T> GetDataSql<T>(string sql, SqlParameter[] parameters) where T : new()
        {
            List<T> list = new List<T>();
            using (DbConnection connection = ProviderFactory.CreateConnection())
            {
                connection.ConnectionString = ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    foreach (SqlParameter parameter in parameters)
                    {
                        DbParameter copy = command.CreateParameter();
                        copy.ParameterName = parameter.ParameterName;
                        copy.Value = parameter.Value;
                        command.Parameters.Add(copy);
                    }

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T item = new T();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                                if (property == null || !property.CanWrite || reader.IsDBNull(i))
                                {
                                    continue;
                                }

                                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                                property.SetValue(item, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
                            }
                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }
    }
}
