// Stand-in for the platform library Ixtalor.Core.HttpClientExtensions (not served by any registry): the REST client options, of which the plug-in reads none.
namespace Ixtalor.Core.HttpClientExtensions
{
    /// <summary>
    /// Настройки REST-клиента
    /// </summary>
    public class RestHttpClientOptions
    {
    }
}
