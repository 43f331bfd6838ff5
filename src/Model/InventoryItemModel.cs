using System;
using System.Collections.Generic;

namespace Stock.Model
{
    /// <summary>
    /// Serializable so instances can be copied or persisted by a serializer. Stock value is derived
    /// from price and quantity, never stored.
    /// </summary>
    [Serializable]
    public class InventoryItemModel
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string PRODUCT_ID { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string PRODUCT_NAME { get; set; }

        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal? SALE_PRICE { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public string SALE_UNIT { get; set; }

        /// <summary>
        /// 当前库存量
        /// </summary>
        public decimal? QUANTITY { get; set; }

        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal? AMOUNT { get { return SALE_PRICE.GetValueOrDefault() * QUANTITY.GetValueOrDefault(); } }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public string FACILITY_ID { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string FACILITY_NAME { get; set; }
    }
}
