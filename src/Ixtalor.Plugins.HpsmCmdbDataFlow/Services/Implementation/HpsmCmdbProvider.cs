/*
 * Loads the HPSM config items from SQL Server by running the stored procedure dbo.KE and mapping
 * its result rows to HpsmConfigItem with FetchRecords. Rows with a blank Id or Name are dropped,
 * and their count is logged as a warning. The connection, command and reader are disposed before
 * the method returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Extensions;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Services.Implementation
{
    /// <inheritdoc/>
    public class HpsmCmdbProvider : IHpsmCmdbProvider
    {
        private readonly ILogger<HpsmCmdbProvider> _logger;

        /// <summary>
        /// Конструктор
        /// </summary>
        public HpsmCmdbProvider(ILogger<HpsmCmdbProvider> logger)
        {
            _logger = logger;
        }

        /// <inheritdoc/>
        public async Task<List<HpsmConfigItem>> GetConfigItems(string connectionString, CancellationToken cancellationToken)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                // The token covers opening the connection and running the reader, but it is not
                // passed to FetchRecords.
                await connection.OpenAsync(cancellationToken);

                using (var cmd = new SqlCommand(@"exec dbo.KE", connection))
                using (var reader = await cmd.ExecuteReaderAsync(cancellationToken))
                {
                    var configItems = await reader.FetchRecords<HpsmConfigItem>();

                    // Example: 10 rows, two of which have an empty Id, return 8 items and log a
                    // warning with a count of 2.
                    var validConfigItems = configItems.Where(x => !string.IsNullOrWhiteSpace(x.Id) && !string.IsNullOrWhiteSpace(x.Name)).ToList();
                    var invalidCiCount = configItems.Count() - validConfigItems.Count;

                    if (invalidCiCount > 0)
                        _logger.LogWarning("{InvalidCount} invalid CIs were found and were excluded from handling.", invalidCiCount);

                    return validConfigItems;
                }
            }
        }
    }
}
