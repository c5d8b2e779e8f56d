/*
 * Checks the connector view models on their own, without any server. Enum values go through
 * Newtonsoft.Json as their names. InfluenceDuration is derived from the two time marks. IsEmpty on
 * the incident filter depends only on the config item names. DataAnnotations validation yields the
 * listed messages in order.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Ixtalor.Sm.Models.HpsmConnector;
using Ixtalor.Sm.Models.HpsmConnector.Api.Changes;
using Ixtalor.Sm.Models.HpsmConnector.Api.Incidents;
using Newtonsoft.Json;
using Xunit;

namespace HpsmCmdbDataFlow.Tests
{
    public class ConnectorModelsTests
    {
        [Fact]
        public void RegisterType_IsWrittenAndReadAsItsName()
        {
            var json = JsonConvert.SerializeObject(new IncidentPostViewModel { RegisterType = RegisterType.Monitoring });

            Assert.Contains("\"RegisterType\":\"Monitoring\"", json);
            Assert.Equal(RegisterType.ActionGenerator,
                JsonConvert.DeserializeObject<IncidentOfEventsViewModel>("{\"RegisterType\":\"ActionGenerator\"}").RegisterType);
        }

        [Fact]
        public void InfluenceDuration_IsTheDifference_OrNullWhenAMarkIsMissing()
        {
            // 1000 - 400 gives 600; when either mark is left unset the result is null, as the next
            // two lines check.
            Assert.Equal(600, new ChangeFullViewModel { StartTime = 400, EndTime = 1000 }.InfluenceDuration);
            Assert.Null(new ChangeFullViewModel { StartTime = 400 }.InfluenceDuration);
            Assert.Null(new ChangeFullViewModel { EndTime = 1000 }.InfluenceDuration);
        }

        [Fact]
        public void IsEmpty_HoldsForNullAndEmptyNames_Only()
        {
            // null! silences the nullable warning so the null branch of IsEmpty can be checked
            // next to the empty array.
            Assert.True(new HpsmDeskIncidentFilterViewModel { HpsmConfigItemNames = null! }.IsEmpty());
            Assert.True(new HpsmDeskIncidentFilterViewModel { HpsmConfigItemNames = new string[0] }.IsEmpty());
            Assert.False(new HpsmDeskIncidentFilterViewModel { HpsmConfigItemNames = new[] { "core-router-01" } }.IsEmpty());
        }

        [Fact]
        public void ModelsMissingRequiredValues_FailValidation_WithTheirMessages()
        {
            // Brief is empty and ConnectorId is unset, so two messages are expected in this order;
            // TemplateId and Priority are supplied and add none.
            Assert.Equal(new[] { "Не указано краткое описание.", "Требуется указать Id интеграции с HPSM Service Desk" },
                Validate(new IncidentPostViewModel { TemplateId = "TPL-01", Brief = "", Priority = 2 }));
            Assert.Equal(new[] { "Не указан ID события в системе Сервис-Монитор." },
                Validate(new IncidentPutViewModel { TemplateId = "TPL-01" }));
            // A DateStart of 0 is rejected while DateEnd 10 passes, so only the start message
            // appears.
            Assert.Equal(new[] { "Недопустимое значение начала временного интервала." },
                Validate(new HpsmDeskIncidentFilterViewModel { DateStart = 0, DateEnd = 10 }));
            // The same model with Brief and ConnectorId filled passes, so the two messages above
            // come from those two members.
            Assert.Empty(Validate(new IncidentPostViewModel { TemplateId = "TPL-01", Brief = "Недоступен", Priority = 2, ConnectorId = 1 }));
        }

        private static IEnumerable<string> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // The last argument true validates all properties, not only required ones, so range
            // checks such as the one on DateStart are reported; the bool result is ignored because
            // the list is what gets compared.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            // ToList fixes the messages so Assert.Equal compares them as an ordered sequence.
            return results.Select(x => x.ErrorMessage).ToList();
        }
    }
}
