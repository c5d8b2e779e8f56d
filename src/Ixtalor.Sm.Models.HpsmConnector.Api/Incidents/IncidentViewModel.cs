/*
 * Holds one incident for API output: text attributes, people with phones and emails, nullable long
 * timestamps, the connector id, tracking info and linked documents. It has every field of
 * IncidentAeModel except RegisterBySM, and adds routing, performer, coordinator, contact and owner
 * fields.
 */
using Ixtalor.Core.DbModelTracking.Models;
using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель представления Инцидента в HP Service Management
    /// </summary>
    public class IncidentViewModel
    {
        public string? Id { get; set; }

        public string? Priority { get; set; }

        public string? Status { get; set; }
        
        public string? Brief { get; set; }

        public string? Description { get; set; }

        public string? Initiator { get; set; }
        
        public long? RegTime { get; set; }

        public long? AssignTime { get; set; }

        /// <summary>
        /// In IncidentAeModel this time is the first switch to the in-work status, not the latest
        /// one, because that status can be set more than once.
        /// </summary>
        public long? InWorkTime { get; set; }

        public long? CloseTime { get; set; }

        public long? LastTime { get; set; }

        public long? DoneTime { get; set; }

        public string? WorkGroup { get; set; }

        public string? Category { get; set; }

        public string? KE { get; set; }

        public string? LinkHpsm { get; set; }

        public string? Destination { get; set; }

        public string? ServiceGroup { get; set; }

        public string? Task { get; set; }

        public string? Service { get; set; }

        public string? Performer { get; set; }

        public string? PerformerPhone { get; set; }

        public string? PerformerEmail { get; set; }

        public string? Coordinator { get; set; }

        public string? CoordinatorPhone { get; set; }

        public string? CoordinatorEmail { get; set; }

        public string? Solution { get; set; }

        public string? ResCode { get; set; }

        public string? ProtocolGeneral { get; set; }

        public double? IdSla { get; set; }

        public string? Contact { get; set; }

        public string? ContactEmail { get; set; }

        public string? ContactPhone { get; set; }

        public string? OwnerKE { get; set; }

        public string? OwnerKEEmail { get; set; }

        public string? OwnerKEPhone { get; set; }

        /// <summary>
        /// Not nullable, so it reads 0 when unset, while IncidentPostViewModel only accepts values
        /// of 1 or more.
        /// </summary>
        public long ConnectorId { get; set; }

        /// <summary>
        /// Null when no tracking data is attached.
        /// </summary>
        public TrackedEntityViewModel? EntityInfo { get; set; }

        /// <summary>
        /// Defaults to an empty array, so callers can enumerate it without a null check; each
        /// DocumentViewModel carries an Event, an IntegralEvent, both or neither.
        /// </summary>
        public IEnumerable<DocumentViewModel> Documents { get; set; } = Array.Empty<DocumentViewModel>();
    }
}
