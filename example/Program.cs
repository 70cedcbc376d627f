/*
 * Reads a tab-separated file into a DataTable and loads it as the entity named by the first
 * argument, using EntityMapper.Fill through a reader over that table. The file's first line gives
 * the column names, and every column holds strings. It then prints each loaded object's CreaColumn
 * properties in attribute Order as "name: value" lines, with a blank line between objects, and
 * ends with a count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CreatechFramework.EntityBase;
using Ixdetec.Server.DataClasses.FaturaSistemi;

namespace Ixdetec.Server.DataClasses.Example
{
    /// <summary>
    /// Does the server's part for one entity: hands a query's result set, read from a tab-separated
    /// file in place of SQL Server, to the entity mapper and prints what it loads.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var loaders = new Dictionary<string, Func<IDataReader, IList>>
            {
                { "CUSTOM_FATURA_LIST", reader => EntityMapper.Fill<CUSTOM_FATURA_LIST>(reader) },
                { "CUSTOM_FATURA_ALT_LIST", reader => EntityMapper.Fill<CUSTOM_FATURA_ALT_LIST>(reader) },
            };
            // Fewer than two arguments or an unknown entity name gives exit code 1; load is only
            // usable when the lookup succeeds.
            if (args.Length < 2 || !loaders.TryGetValue(args[0], out var load))
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- CUSTOM_FATURA_LIST|CUSTOM_FATURA_ALT_LIST FILE");
                return 1;
            }

            // lines[0] is read as the header, so an empty file throws before any row is added.
            string[] lines = File.ReadAllLines(args[1]);
            var table = new DataTable();
            foreach (string name in lines[0].Split('\t'))
            {
                table.Columns.Add(name, typeof(string));
            }
            foreach (string line in lines.Skip(1))
            {
                // Empty fields become DBNull, which the mapper sets to null instead of trying to
                // convert an empty string to a number or date.
                table.Rows.Add(line.Split('\t').Select(field => field == "" ? DBNull.Value : (object)field).ToArray());
            }

            IList loaded = load(table.CreateDataReader());
            // Fill returns List<T>, so the only generic argument is the entity type; properties
            // without CreaColumn are not printed.
            var columns = loaded.GetType().GetGenericArguments()[0].GetProperties()
                .Select(property => (property, column: property.GetCustomAttribute<CreaColumnAttribute>()))
                .Where(pair => pair.column != null)
                .OrderBy(pair => pair.column.Order)
                .ToList();
            for (int i = 0; i < loaded.Count; i++)
            {
                if (i > 0)
                {
                    Console.WriteLine();
                }
                foreach (var (property, column) in columns)
                {
                    object value = property.GetValue(loaded[i]);
                    // Invariant culture makes decimals and dates print the same on every machine.
                    Console.WriteLine(column.Name + ": " + (value == null ? "NULL" : Convert.ToString(value, CultureInfo.InvariantCulture)));
                }
            }
            Console.WriteLine(loaded.Count + " loaded");
            return 0;
        }
    }
}
