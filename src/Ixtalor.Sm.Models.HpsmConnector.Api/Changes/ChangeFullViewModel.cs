using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Changes
{
    /// <summary>
    /// Модель зп
    /// </summary>
    public class ChangeFullViewModel
    {
        public string? Number { get; set; }
        public string? Category { get; set; }
        public string? Priority { get; set; }
        public string? Status { get; set; }
        public string? Brief { get; set; }
        public string? Description { get; set; }
        public string? LinkHpsm { get; set; }
        public string? ChangeType { get; set; }
        public string? Destination { get; set; }
        public string? ServiceGroup { get; set; }
        public string? Task { get; set; }
        public string? Service { get; set; }
        public string? Initiator { get; set; }
        public string? RgManager { get; set; }
        public string? Manager { get; set; }
        public string? ManagerPhone { get; set; }
        /// <summary>
        /// The property name is used as it stands; JSON mapping relies on it, so renaming changes
        /// the wire format.
        /// </summary>
        public string? ManageEmail { get; set; }
        public string? Solution { get; set; }
        public string? ResCode { get; set; }
        public string? ProtocolGeneral { get; set; }
        public string? ProtocolNegotiation { get; set; }
        public string? KE { get; set; }
        public string? InfluenceCategory { get; set; }
        /// <summary>
        /// Same double-typed IdSla as in the incident model; keep the types in step when mapping
        /// between them.
        /// </summary>
        public double? IdSla { get; set; }
        public string? Contact { get; set; }
        public string? ContactEmail { get; set; }
        public string? OwnerKE { get; set; }
        public string? OwnerKEEmail { get; set; }
        public string? OwnerKEPhone { get; set; }
        
        /// <summary>
        /// Метка времени регистрации
        /// </summary>
        public long? RegTime { get; set; }

        /// <summary>
        /// Метка времени назначения
        /// </summary>
        public long? AssignTime { get; set; }

        /// <summary>
        /// Метка времени последнего обновления
        /// </summary>
        public long? LastTime { get; set; }

        /// <summary>
        /// Метка времени начала работ
        /// </summary>
        public long? InWorkTime { get; set; }

        /// <summary>
        /// Метка времени выполнения работ
        /// </summary>
        public long? DoneTime { get; set; }

        /// <summary>
        /// Метка времени закрытия
        /// </summary>
        public long? CloseTime { get; set; }

        /// <summary>
        /// Метка времени начала воздействия
        /// </summary>
        public long? StartTime { get; set; } = null;

        /// <summary>
        /// Метка времени окончания воздействия
        /// </summary>
        public long? EndTime { get; set; } = null;

        /// <summary>
        /// Продолжительность воздействия
        /// </summary>
        /// <remarks>Сделано вычисляемым в целях упращения обработки</remarks>
        public double? InfluenceDuration
        {
            // Recomputed on every read and has no setter, so Newtonsoft.Json writes it out but
            // ignores it on input; send StartTime and EndTime instead.
            get
            {
                // If either bound is missing the duration is null, never zero, so callers can tell
                // "unknown" from "no impact".
                if (EndTime != null && StartTime != null)
                {
                    // The long? difference is widened to double?, in the same units as the time
                    // marks; for example StartTime 400 and EndTime 1000 give 600. The order of the
                    // two marks is not checked here.
                    return EndTime - StartTime;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Коллекция затронутых конфигурационных единиц
        /// </summary>
        public IEnumerable<string> AffectedConfigItems { get; set; } = Array.Empty<string>();
    }
}
