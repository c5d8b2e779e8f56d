using Ixtalor.Core.DbModelTracking.Models;
using Ixtalor.Sm.Models.HpsmConnector.Api.Incidents;
using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.AE
{
    /// <summary>
    /// Модель данных из основной БД для Сервис-Асуриала связанная с инцидентом HP Service Management
    /// </summary>
    public class IncidentAeModel
    {
        /// <summary>
        /// ID в системе HPSM
        /// </summary>
        public string? Id { get; set; }

        /// <summary>
        /// Приоритет
        /// </summary>
        public string? Priority { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        public string? Status { get; set; }

        /// <summary>
        /// Краткое описание
        /// </summary>
        public string? Brief { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Инициатор
        /// </summary>
        public string? Initiator { get; set; }
        
        /// <summary>
        /// Registration time mark; null until the incident is registered.
        /// </summary>
        public long? RegTime { get; set; }

        /// <summary>
        /// Assignment time mark; null while the incident is unassigned.
        /// </summary>
        public long? AssignTime { get; set; }

        /// <summary>
        /// Дата и время взятия в работу, вычисляется не как время изменения статуса, 
        /// а сохраняется время первого изменения, т.к. статус взятия в работу может 
        /// назначиться более одного раза
        /// </summary>
        public long? InWorkTime { get; set; }

        /// <summary>
        /// Close time mark; null while the incident is open.
        /// </summary>
        public long? CloseTime { get; set; }

        /// <summary>
        /// Time of the most recent update, which moves on every change, unlike InWorkTime, which
        /// keeps its first value.
        /// </summary>
        public long? LastTime { get; set; }

        /// <summary>
        /// Completion time mark; null until the work is done. Unlike InWorkTime, no
        /// first-occurrence rule is stated for it.
        /// </summary>
        public long? DoneTime { get; set; }

        /// <summary>
        /// Рабочая группа
        /// </summary>
        public string? WorkGroup { get; set; }

        /// <summary>
        /// Категория
        /// </summary>
        public string? Category { get; set; }

        /// <summary>
        /// КЕ
        /// </summary>
        public string? KE { get; set; }

        /// <summary>
        /// Признак регистрации из SM
        /// </summary>
        public bool RegisterBySM { get; set; }

        /// <summary>
        /// Идентификатор UDI соединения
        /// </summary>
        public long ConnectorId { get; set; }

        /// <summary>
        /// Сведения об идентификации сущности
        /// </summary>
        public TrackedEntityViewModel? EntityInfo { get; set; }

        /// <summary>
        /// Данные по задачам связанным с регистрацией
        /// </summary>
        public IEnumerable<DocumentViewModel> Documents { get; set; } = Array.Empty<DocumentViewModel>();
    }
}
