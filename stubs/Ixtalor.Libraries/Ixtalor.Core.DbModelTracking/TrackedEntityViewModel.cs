// Stand-in for the platform library Ixtalor.Core.DbModelTracking (not served by any registry): the models use it as a type only.
namespace Ixtalor.Core.DbModelTracking.Models
{
    /// <summary>
    /// Сведения об идентификации сущности
    /// </summary>
    public class TrackedEntityViewModel
    {
    }
}
