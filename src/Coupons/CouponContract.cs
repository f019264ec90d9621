using Newtonsoft.Json;
using System;

namespace SELLATIX.ClientAPI.Coupons
{
    /// <summary>
    /// One coupon period of a bond. Only StartDate and CouponRate are non-nullable; the other dates
    /// may be absent.
    /// </summary>
    public class CouponContract
    {
        /// <summary>
        /// Ид купона
        /// </summary>
        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// Ид облигации (isin)
        /// </summary>
        [JsonProperty("bondId")]
        public string BondId { get; set; }

        /// <summary>
        /// Дата начала купонного периода
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Дата окончания купонного периода
        /// </summary>
        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Дата выплаты купонного периода
        /// </summary>
        [JsonProperty("paymentDate")]
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// Дата фиксации купонного периода
        /// </summary>
        [JsonProperty("fixDate")]
        public DateTime? FixDate { get; set; }

        /// <summary>
        /// Ставка купона
        /// </summary>
        [JsonProperty("couponRate")]
        public decimal CouponRate { get; set; }

        /// <summary>
        /// Номинал, за единицу
        /// </summary>
        [JsonProperty("unitNominal")]
        public decimal UnitNominal { get; set; }
    }
}
