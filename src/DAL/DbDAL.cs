/*
 * Reads a store's inventory and warehouse rows from SQL Server via DataBase.GetDataSql. Each
 * method builds fixed SQL text, binds the store id as @PRODUCT_STORE_ID, and hands rows back by
 * replacing the caller's ref list. The outcome comes back in a new ReturnBaseModel: flag "S" on
 * success, or "F" with the exception message. Both queries scope facilities the same way, so a
 * change to that join logic belongs in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PosCommons.Model;
using PosCommons.Model.ProductStore;
using System.Data.SqlClient;
using PosCommons.Database;
using Stock.Model;

namespace Stock.DAL
{
    public class DbDAL
    {
        /// <summary>
        /// 商品库存数据
        /// </summary>
        public ReturnBaseModel ProductStockData(string productStoreId, ref List<InventoryItemModel> list)
        {
            ReturnBaseModel returnModel = new ReturnBaseModel();

            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are named to match InventoryItemModel's properties, with ONHAND renamed
                // to QUANTITY; AMOUNT is not selected because the model derives it as SALE_PRICE
                // times QUANTITY.
                strSql.Append(" SELECT II.PRODUCT_ID,P.PRODUCT_NAME,P.SALE_UNIT,P.SALE_PRICE,II.ONHAND AS QUANTITY,II.FACILITY_ID,F.FACILITY_NAME ");
                strSql.Append(" FROM INVENTORY II ");
                // The derived table yields only this store's facilities, so the inner join drops
                // inventory held in any other facility.
                strSql.Append(" INNER JOIN ( ");
                strSql.Append(" \tSELECT F.FACILITY_ID,F.FACILITY_NAME,F.FACILITY_TYPE_ID ");
                strSql.Append(" \tFROM FACILITY F ");
                // A facility qualifies only if its owner equals the store's owner party and
                // PRODUCT_STORE_FACILITY also links it to this same store.
                strSql.Append(" \tINNER JOIN PRODUCT_STORE PS ON F.OWNER_STORE_ID = PS.OWNER_PARTY_ID ");
                strSql.Append(" \tINNER JOIN PRODUCT_STORE_FACILITY PSF ON PSF.FACILITY_ID = F.FACILITY_ID ");
                strSql.Append(" \tAND PS.PRODUCT_STORE_ID = PSF.PRODUCT_STORE_ID ");
                strSql.Append(" \tWHERE PS.PRODUCT_STORE_ID =@PRODUCT_STORE_ID ");
                strSql.Append(" ) F ON II.FACILITY_ID=F.FACILITY_ID ");
                strSql.Append(" INNER JOIN PRODUCT P ON P.PRODUCT_ID=II.PRODUCT_ID ");
                strSql.Append(" WHERE 1=1 ");
                SqlParameter[] parameters = {
                                                new SqlParameter("@PRODUCT_STORE_ID", productStoreId),
                                            };

                DataBase dataBase = new DataBase();
                // The ref list is reassigned, not appended to; if the query throws, this line
                // never runs and the caller keeps its original list.
                list = dataBase.GetDataSql<InventoryItemModel>(strSql.ToString(), parameters);

                returnModel.flag = "S";
                return returnModel;
            }
            catch (Exception e)
            {
                returnModel.flag = "F";
                returnModel.msg = e.Message;

                return returnModel;
            }
        }

        /// <summary>
        /// 仓库数据的获取
        /// </summary>
        /// <param name="productStoreId">门店Id</param>
        /// <param name="list">仓库数据集合</param>
        /// <returns></returns>
        public ReturnBaseModel FacilityData(string productStoreId, ref List<FacilityModel> list)
        {
            ReturnBaseModel returnModel = new ReturnBaseModel();

            try
            {
                StringBuilder strSql = new StringBuilder();
                // Same facility scoping as the subquery in ProductStockData, but here the columns
                // are aliased to camel-case names.
                strSql.Append(" SELECT F.FACILITY_ID AS facilityId,F.FACILITY_NAME AS facilityName,F.FACILITY_TYPE_ID AS facilityTypeId ");
                strSql.Append(" FROM FACILITY F ");
                strSql.Append(" INNER JOIN PRODUCT_STORE PS ON F.OWNER_STORE_ID = PS.OWNER_PARTY_ID ");
                strSql.Append(" INNER JOIN PRODUCT_STORE_FACILITY PSF ON PSF.FACILITY_ID = F.FACILITY_ID ");
                strSql.Append(" AND PS.PRODUCT_STORE_ID = PSF.PRODUCT_STORE_ID ");
                strSql.Append(" WHERE PS.PRODUCT_STORE_ID =@PRODUCT_STORE_ID ");
                SqlParameter[] parameters = {
                                                new SqlParameter("@PRODUCT_STORE_ID", productStoreId),
                                            };

                DataBase dataBase = new DataBase();
                list = dataBase.GetDataSql<FacilityModel>(strSql.ToString(), parameters);

                returnModel.flag = "S";
                return returnModel;
            }
            catch (Exception e)
            {
                returnModel.flag = "F";
                returnModel.msg = e.Message;

                return returnModel;
            }
        }
    }
}
