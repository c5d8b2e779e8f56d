// Stand-in for the platform library Ixtalor.Core.HttpClientExtensions (not served by any registry): the response container.
namespace Ixtalor.Core.HttpClientExtensions
{
    /// <summary>
    /// Результат REST-запроса
    /// </summary>
    /// <typeparam name="T">Тип тела ответа.</typeparam>
    public class RestResult<T>
    {
        /// <summary>
        /// Тело ответа
        /// </summary>
        public T ResultObject { get; set; }
    }
}
