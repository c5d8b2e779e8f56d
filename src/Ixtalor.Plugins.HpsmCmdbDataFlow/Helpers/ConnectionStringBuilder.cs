/*
 * Builds a SQL Server connection string from separate host, port, credential and database values,
 * asking for read-only intent with encryption turned off.
 */
using Microsoft.Data.SqlClient;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Helpers
{
    /// <summary>
    /// Конструктор строки подключения.
    /// </summary>
    public static class ConnectionStringBuilder
    {
        /// <summary>
        /// Создать строку подключения.
        /// </summary>
        /// <param name="host">Хост.</param>
        /// <param name="port">Порт.</param>
        /// <param name="login">Логин.</param>
        /// <param name="password">Пароль.</param>
        /// <param name="dbName">Название базы данных.</param>
        public static string Create(string host, int? port, string login, string password, string dbName)
        {
            // A null or zero port leaves DataSource as the bare host; otherwise it becomes
            // "host,port", so host "db1" with port 1433 gives "db1,1433".
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = port == null || port == 0 ? host : $"{host},{port}",
                InitialCatalog = dbName,
                Encrypt = false,
                ConnectTimeout = 30,
                TrustServerCertificate = false,
                ApplicationIntent = ApplicationIntent.ReadOnly,
                MultiSubnetFailover = false
            };

            // Login and password are set only when non-null, so a null value leaves that keyword
            // out of the string.
            if (login != null)
                builder.UserID = login;

            if (password != null)
                builder.Password = password;

            return builder.ConnectionString;
        }
    }
}
