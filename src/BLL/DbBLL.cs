/*
 * Static entry points for stock and warehouse lookups; each builds a fresh DbDAL and forwards the
 * store id and ref list unchanged, so rows and status come straight from the data layer.
 */
using System.Collections.Generic;
using PosCommons.Model;
using PosCommons.Model.ProductStore;
using Stock.DAL;
using Stock.Model;

namespace Stock.BLL
{
    public class DbBLL
    {
        /// <summary>
        /// Callers read rows from list and success or failure from the returned flag.
        /// </summary>
        public static ReturnBaseModel ProductStockData(string productStoreId, ref List<InventoryItemModel> list)
        {
            DbDAL dbDAL = new DbDAL();

            return dbDAL.ProductStockData(productStoreId, ref list);
        }

        /// <summary>
        /// 仓库数据的获取
        /// </summary>
        /// <param name="productStoreId">门店Id</param>
        /// <param name="list">仓库数据集合</param>
        /// <returns></returns>
        public static ReturnBaseModel FacilityData(string productStoreId, ref List<FacilityModel> list)
        {
            DbDAL dbDAL = new DbDAL();

            return dbDAL.FacilityData(productStoreId, ref list);
        }
    }
}
