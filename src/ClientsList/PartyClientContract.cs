using Newtonsoft.Json;
using SELLATIX.ClientAPI.SettlementSchemes.Schemes;
using System.Collections.Generic;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Accounts;

namespace SELLATIX.ClientAPI.ClientsList
{
    /// <summary>
    /// A counterparty as sent to and received from the server. The same shape is used for create,
    /// update, get, list and the live feed, so a field added here changes all of them.
    /// </summary>
    public class PartyClientContract
    {
        /// <summary>
        /// Идентификатор контрагента
        /// </summary>
        [JsonProperty("id")]
        [UsedImplicitly]
        public int Id { get; set; }

        /// <summary>
        /// Активен для торгов
        /// </summary>
        [JsonProperty("active")]
        [UsedImplicitly]
        public bool? Active { get; set; }

        /// <summary>
        /// Идентификатор участника (представителя) рынка - контрагента
        /// </summary>
        [JsonProperty("party")]
        [UsedImplicitly]
        public string PartyId { get; set; }

        /// <summary>
        /// Код клиента в ДЕПО для представителя
        /// </summary>
        [JsonProperty("clientCode")]
        [UsedImplicitly]
        public string ClientCode { get; set; }

        /// <summary>
        /// Название организации
        /// </summary>
        [JsonProperty("name")]
        [UsedImplicitly]
        public string Name { get; set; }

        /// <summary>
        /// Код типа договора регламента клиринговой организации
        /// </summary>
        [JsonProperty("agreementType")]
        [UsedImplicitly]
        public string AgreementType { get; set; }

        /// <summary>
        /// Основание действия представителя
        /// </summary>
        [JsonProperty("basis")]
        [UsedImplicitly]
        public string Basis { get; set; }

        /// <summary>
        /// Договор об обслуживании расчетными кредитными организациями
        /// </summary>
        [JsonProperty("bankServicingAgreement")]
        [UsedImplicitly]
        public string BankServicingAgreement { get; set; }

        /// <summary>
        /// Договор об обслуживании в качестве депозитарных организаций
        /// </summary>
        [JsonProperty("depositoryServicingAgreement")]
        [UsedImplicitly]
        public string DepositoryServicingAgreement { get; set; }

        /// <summary>
        /// Почтовый адрес
        /// </summary>
        [JsonProperty("postalAddress")]
        [UsedImplicitly]
        public string PostalAddress { get; set; }

        /// <summary>
        /// Юридический адрес
        /// </summary>
        [JsonProperty("legalAddress")]
        [UsedImplicitly]
        public string LegalAddress { get; set; }

        /// <summary>
        /// Код страны регистрации (присутствия) представителя
        /// </summary>
        [JsonProperty("country")]
        [UsedImplicitly]
        public string Country { get; set; }

        /// <summary>
        /// Код места юридического регулирования
        /// </summary>
        [JsonProperty("jurisdiction")]
        [UsedImplicitly]
        public string Jurisdiction { get; set; }

        /// <summary>
        /// Код типа деятельности контрагента
        /// </summary>
        [JsonProperty("organizationType")]
        [UsedImplicitly]
        public string OrganizationType { get; set; }

        /// <summary>
        /// Адрес электронной почты
        /// </summary>
        [JsonProperty("email")]
        [UsedImplicitly]
        public string Email { get; set; }

        /// <summary>
        /// Телефон
        /// </summary>
        [JsonProperty("phone")]
        [UsedImplicitly]
        public string Phone { get; set; }

        /// <summary>
        /// Код-заменитель
        /// </summary>
        [JsonProperty("shortCode")]
        [UsedImplicitly]
        public string ShortCode { get; set; }

        /// <summary>
        /// Предпочитаемые схемы расчетов
        /// </summary>
        [JsonProperty("schemes")]
        [UsedImplicitly]
        public IEnumerable<BaseSettlementSchemeContract> Schemes { get; set; }
    }
}
