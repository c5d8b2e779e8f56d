// An example of the HPSM connector's models: JSON, validation, computed duration, empty filter.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Ixtalor.Sm.Models.HpsmConnector;
using Ixtalor.Sm.Models.HpsmConnector.Api.Changes;
using Ixtalor.Sm.Models.HpsmConnector.Api.Incidents;
using Newtonsoft.Json;

var incident = new IncidentPostViewModel
{
    TemplateId = "TPL-01",
    Brief = "Недоступен core-router-01",
    Priority = 2,
    RegisterType = RegisterType.Monitoring,
    ConnectorId = 1
};
Console.WriteLine(JsonConvert.SerializeObject(incident, Formatting.Indented));

incident.Brief = "";
var errors = new List<ValidationResult>();
Validator.TryValidateObject(incident, new ValidationContext(incident), errors, true);
errors.ForEach(x => Console.WriteLine($"Validation: {x.ErrorMessage}"));

var change = new ChangeFullViewModel { Number = "C-1", StartTime = 1700000000, EndTime = 1700003600 };
Console.WriteLine($"InfluenceDuration of {change.Number}: {change.InfluenceDuration}");

var filter = new HpsmDeskIncidentFilterViewModel { HpsmConfigItemNames = Array.Empty<string>() };
Console.WriteLine($"IsEmpty of a filter with no CI names: {filter.IsEmpty()}");
