/*
 * Holds one change request as flat nullable fields: text attributes, people and their contacts, an
 * SLA id, long timestamps and the names of affected configuration items. It has the same data as
 * ChangeFullViewModel but lacks the computed InfluenceDuration, so a caller that needs the impact
 * length must subtract StartTime from EndTime itself.
 */
using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Changes
{
    /// <summary>
    /// Модель зп
    /// </summary>
    public class ChangeViewModel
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
        public string? ManageEmail { get; set; }
        public string? Solution { get; set; }
        public string? ResCode { get; set; }
        public string? ProtocolGeneral { get; set; }
        public string? ProtocolNegotiation { get; set; }
        public string? KE { get; set; }
        public string? InfluenceCategory { get; set; }
        /// <summary>
        /// Nullable double, unlike the string attributes around it; null means no SLA id was given.
        /// </summary>
        public double? IdSla { get; set; }
        public string? Contact { get; set; }
        public string? ContactEmail { get; set; }
        public string? OwnerKE { get; set; }
        public string? OwnerKEEmail { get; set; }
        public string? OwnerKEPhone { get; set; }
        /// <summary>
        /// Timestamps are plain long values with no unit fixed by this type, and each is null when
        /// the moment is unknown.
        /// </summary>
        public long? RegTime { get; set; }
        public long? AssignTime { get; set; }
        public long? LastTime { get; set; }
        public long? InworkTime { get; set; }
        public long? DoneTime { get; set; }
        public long? CloseTime { get; set; }
        /// <summary>
        /// Impact window start. When both ends are present, ChangeFullViewModel turns them into a
        /// duration: a StartTime of 1000 and an EndTime of 4600 give 3600 in the same unit.
        /// </summary>
        public long? StartTime { get; set; }
        public long? EndTime { get; set; }
        
        /// <summary>
        /// Коллекция затронутых конфигурационных единиц
        /// </summary>
        public IEnumerable<string> AffectedConfigItems { get; set; } = Array.Empty<string>();
    }
}
