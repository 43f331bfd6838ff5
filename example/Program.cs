/*
 * Runs the two DbBLL data calls for the SQLite file and store id given on the command line, and
 * prints each call's flag, message and rows. It sets DataBase's static provider and connection
 * string before either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using PosCommons.Database;
using PosCommons.Model;
using PosCommons.Model.ProductStore;
using Stock.BLL;
using Stock.Model;

namespace Stock.Example
{
    /// <summary>
    /// Usage: dotnet run --project example -- &lt;SQLite file&gt; &lt;store id&gt;
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Points DataBase at the SQLite file, then prints both calls' flags and rows.
        /// </summary>
        public static void Main(string[] args)
        {
            DataBase.ProviderFactory = SqliteFactory.Instance;
            // Mode=ReadWrite opens an existing file without creating one, so a wrong path gives an
            // error instead of a new empty database.
            DataBase.ConnectionString = "Data Source=" + args[0] + ";Mode=ReadWrite";

            // Each list is passed by ref, so a call may replace it, and the printed rows are
            // whatever the variable holds afterwards.
            List<InventoryItemModel> stock = new List<InventoryItemModel>();
            Print("ProductStockData", DbBLL.ProductStockData(args[1], ref stock), stock);
            List<FacilityModel> facilities = new List<FacilityModel>();
            Print("FacilityData", DbBLL.FacilityData(args[1], ref facilities), facilities);
        }

        private static void Print<T>(string call, ReturnBaseModel result, List<T> rows)
        {
            Console.WriteLine(call + ": flag=" + result.flag + " msg=" + result.msg);
            foreach (T row in rows)
            {
                // Writes every public property of T as Name=Value by reflection; a null value
                // prints as nothing after the equals sign.
                Console.WriteLine("  " + string.Join(" ", typeof(T).GetProperties().Select(p => p.Name + "=" + p.GetValue(row))));
            }
        }
    }
}
