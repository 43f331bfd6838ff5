/*
 * Each test builds a fresh SQLite database from schema.sql plus seed rows and points DataBase's
 * static provider and connection string at it. It then checks DbBLL's two calls. xUnit creates a
 * new instance for every test, so the constructor and Dispose give each test its own file. The
 * seed rows exercise the filters: a warehouse counts only if it is linked to the store and owned
 * by the store's owner, and inventory with no product row drops out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using PosCommons.Database;
using PosCommons.Model;
using PosCommons.Model.ProductStore;
using Stock.BLL;
using Stock.Model;
using Xunit;

namespace Stock.Tests
{
    /// <summary>
    /// Store S1 (owner O1): F1 is owned and linked; F2 is linked but owned by O2; F3 is owned but not linked.
    /// P2 has a NULL price and P9 has no PRODUCT row.
    /// </summary>
    public class DbBLLTests : IDisposable
    {
        /// <summary>
        /// This creates an empty file, which SQLite accepts as a new database for the schema script
        /// to fill.
        /// </summary>
        private readonly string path = Path.GetTempFileName();

        public DbBLLTests()
        {
            // Pooling=False lets this setup connection really close and release the file before
            // the test opens it.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // The INSERTs list values by position, so their order must match the column order
                // in schema.sql.
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + @"
                    INSERT INTO PRODUCT_STORE VALUES ('S1', 'O1'), ('S2', 'O2');
                    INSERT INTO FACILITY VALUES ('F1', 'Main', 'WAREHOUSE', 'O1'), ('F2', 'Other', 'WAREHOUSE', 'O2'), ('F3', 'Unlinked', 'WAREHOUSE', 'O1');
                    INSERT INTO PRODUCT_STORE_FACILITY VALUES ('S1', 'F1'), ('S1', 'F2');
                    INSERT INTO PRODUCT VALUES ('P1', 'Cola', 'bottle', 2.5), ('P2', 'Bread', 'piece', NULL);
                    INSERT INTO INVENTORY VALUES ('P1', 'F1', 4), ('P2', 'F1', 3), ('P9', 'F1', 7), ('P1', 'F2', 6), ('P1', 'F3', 9);";
                command.ExecuteNonQuery();
            }
            DataBase.ProviderFactory = SqliteFactory.Instance;
            // This string keeps pooling on, which is why Dispose clears the pools.
            DataBase.ConnectionString = "Data Source=" + path;
        }

        public void Dispose()
        {
            // Pooled connections can still hold the file open, so the pools are cleared before the
            // file is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }

        [Fact]
        public void ProductStockData_ReturnsStockOfOwnedLinkedWarehousesWithProducts()
        {
            // The list starts null, so it can only be filled if the call assigns it through ref.
            List<InventoryItemModel> list = null;

            ReturnBaseModel result = DbBLL.ProductStockData("S1", ref list);

            Assert.Equal("S", result.flag);
            // The tests don't assume the query's row order, so the rows are sorted by product id
            // first.
            List<InventoryItemModel> rows = list.OrderBy(r => r.PRODUCT_ID).ToList();
            // P9 has no PRODUCT row, and the P1 rows in F2 (owned by O2) and F3 (not linked) are
            // excluded. Only the F1 rows remain.
            Assert.Equal(new[] { "P1", "P2" }, rows.Select(r => r.PRODUCT_ID));
            // AMOUNT 10 is the sale price 2.5 times the quantity 4.
            Assert.Equal(new object[] { "Cola", "bottle", 2.5m, 4m, 10m, "F1", "Main" },
                new object[] { rows[0].PRODUCT_NAME, rows[0].SALE_UNIT, rows[0].SALE_PRICE, rows[0].QUANTITY, rows[0].AMOUNT, rows[0].FACILITY_ID, rows[0].FACILITY_NAME });
            Assert.Null(rows[1].SALE_PRICE);
            // P2's NULL price stays null on the row, while its amount comes out as 0.
            Assert.Equal(0m, rows[1].AMOUNT);
        }

        [Fact]
        public void FacilityData_ReturnsOwnedLinkedWarehouses()
        {
            List<FacilityModel> list = null;

            ReturnBaseModel result = DbBLL.FacilityData("S1", ref list);

            Assert.Equal("S", result.flag);
            // F2 fails the owner check and F3 fails the link check, leaving only F1.
            FacilityModel facility = Assert.Single(list);
            Assert.Equal(new[] { "F1", "Main", "WAREHOUSE" }, new[] { facility.facilityId, facility.facilityName, facility.facilityTypeId });
        }

        [Fact]
        public void BothCalls_OnAFileThatIsNotADatabase_ReturnFAndKeepTheList()
        {
            // Overwriting the file with text makes SQLite fail with "file is not a database", and
            // the tests expect that text in msg.
            File.WriteAllText(path, "not a database, just text");
            List<InventoryItemModel> stock = new List<InventoryItemModel>();
            List<FacilityModel> facilities = new List<FacilityModel>();
            List<InventoryItemModel> stockBefore = stock;
            List<FacilityModel> facilitiesBefore = facilities;

            ReturnBaseModel stockResult = DbBLL.ProductStockData("S1", ref stock);
            ReturnBaseModel facilityResult = DbBLL.FacilityData("S1", ref facilities);

            Assert.Equal(new[] { "F", "F" }, new[] { stockResult.flag, facilityResult.flag });
            Assert.Contains("file is not a database", stockResult.msg);
            Assert.Contains("file is not a database", facilityResult.msg);
            // Assert.Same shows that a failed call leaves the caller's original list in place.
            Assert.Same(stockBefore, stock);
            Assert.Same(facilitiesBefore, facilities);
        }
    }
}
