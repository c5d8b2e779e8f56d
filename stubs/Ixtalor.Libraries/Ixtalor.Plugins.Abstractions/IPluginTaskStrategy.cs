// Stand-in for the platform library Ixtalor.Plugins.Abstractions (not served by any registry): the task the host runs.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixtalor.Plugins.Abstractions
{
    /// <summary>
    /// Стратегия выполнения задачи плагина
    /// </summary>
    public interface IPluginTaskStrategy
    {
        /// <summary>
        /// Выполняет задачу.
        /// </summary>
        Task<IDictionary<string, object>> Run(IDictionary<string, object> variables, IEnumerable<string> securedVariables, CancellationToken cancellationToken);
    }
}
