/*
 * Checks the two entity classes against EntityMapper and against their own attributes. Each Fill
 * test builds a two-row table with ResultSet: one row of full values, and one row with only an ID.
 * AssertFilled then compares every CreaColumn property with the first row's value and expects
 * nulls in the second row. The theory checks each entity's CreaColumn metadata against its
 * CreaEntity query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CreatechFramework.EntityBase;
using Ixdetec.Server.DataClasses.FaturaSistemi;
using Xunit;

namespace Ixdetec.Server.DataClasses.Tests
{
    public class FaturaEntityTests
    {
        [Fact]
        public void CUSTOM_FATURA_LIST_is_filled_from_its_query_result()
        {
            // Each column's type comes from its value, so 101 makes an int column and 35.25m a
            // decimal column; the mapper converts the decimal to the property's type.
            AssertFilled<CUSTOM_FATURA_LIST>(ResultSet(
                "ID", 101, "SIPARIS_ID", 2201, "CARI_HESAP", "Deniz Lojistik", "FATURA_PARA_CINSI_ID", 2,
                "FATURA_PARA_CINSI", "USD", "DOKUMAN", "Konşimento", "DOKUMAN_ID", 31, "_FATURA_GRUP", "Yok",
                "FATURA_TARIH", new DateTime(2026, 1, 15), "FATURA_SERI", "A", "FATURA_SIRA", 1045,
                "KUR_USD", 35.25m, "KUR_EURO", 38.75m, "ACIKLAMA", "Ocak taşıması", "TUTAR", 1500.5m,
                "KDV_TOPLAM", 300.1m, "GENEL_TOPLAM", 1800.6m, "YAZIYLA_DIL", "TR", "FATURA_UNVAN", "Deniz Lojistik A.Ş.",
                "FATURA_VERGI_DAIRE", "Kadıköy", "FATURA_VERGI_NO", "1234567890", "FATURA_ADRES", "İstanbul",
                "SATIS_FATURA_KAYIT_ID", 41, "FATURA_GRUP_ID", 5, "CARI_HESAP_ID", 77, "YUKLEME", 1,
                "SATIS_FATURA_SON_ID", 0, "TAHLIYE", 3, "YUKLEME_TARIHI", new DateTime(2026, 1, 10),
                "TAHLIYE_TARIHI", new DateTime(2026, 1, 12), "TETIKLEYICI", "YUKLEME_MIKTAR", "TARIHE_GORE_GRUP", 4,
                "GRUP_TURU", 6, "CARI_HESAP_TURU", 8, "_GRUP_TARIHI", "09.01.2026", "SIPARIS_ALT_ID", 2202,
                "FATURA_TUR", 9, "FATURA_TUR_ADI", "Navlun", "TANKCONTAINER_NO", "TCNU1234567",
                "FATURA_TARIH_SECENEK", "YUKLEME", "GRUP_KODU", 42, "GRUP_SIPARIS", 2203,
                "FATURA_GRUP", "Sipariş Ref: 2201", "GRUP_TARIHI", "10.01.2026"));
        }

        [Fact]
        public void CUSTOM_FATURA_ALT_LIST_is_filled_from_its_query_result()
        {
            AssertFilled<CUSTOM_FATURA_ALT_LIST>(ResultSet(
                "ID", 501, "SABLON_ADI", "Navlun", "FATURA_ACIKLAMA", "Ocak navlunu", "UCRETLENDIRMA", 1250.5m,
                "KDV", 20, "PARA_CINSI_ID", 2, "PARA_CINSI", "USD", "FATURA_TUTAR", 2501.25m, "CARPAN", "Ton",
                "CARPAN_ALT_MIKTAR", 1.5m, "CARPAN_TOLERANS", 0.25m, "HESAP_KODU", "600.01.001", "YUK_MIKTAR", 20.75m,
                "EKIPMAN_ISTIAP_HADDI", 24000, "PARSIYEL_ALICI_SAYI", 3, "PARSIYEL_TUTAR", 75.5m, "carpanId", 7,
                "CARPAN_YUZDE", 12.5m, "SABLON_ID", 14, "FATURA_BIRIM_UCRET", 120.75m, "FATURA_MIKTAR", 2.125m,
                "HESAP_KODU_ID", 600, "CARPAN_ALT_SIPARIS", "2201,2202", "BIRIM_UCRET", 110.5m, "BIRIM_UCRET_KUR", 1));
        }

        [Theory]
        [InlineData(typeof(CUSTOM_FATURA_LIST))]
        [InlineData(typeof(CUSTOM_FATURA_ALT_LIST))]
        public void Each_column_is_in_the_query_in_order_and_names_its_property_type(Type entity)
        {
            string query = entity.GetCustomAttribute<CreaEntityAttribute>().Query;
            var typeNames = new Dictionary<Type, string>
            {
                { typeof(int?), "int?" }, { typeof(double?), "double?" }, { typeof(string), "string" }, { typeof(DateTime?), "DateTime?" },
            };
            var columns = Columns(entity).ToList();
            foreach (var (property, column) in columns)
            {
                // The lookarounds exclude word characters, underscore included, so "ID" does not
                // match inside "SIPARIS_ID".
                Assert.Matches(@"(?<!\w)" + Regex.Escape(column.Name) + @"(?!\w)", query);
                // A property type outside these four keys throws KeyNotFoundException and fails
                // the test.
                Assert.Equal(typeNames[property.PropertyType], column.TypeName);
            }
            // The sorted orders must be exactly 1 to n, so a gap or duplicate fails; for example,
            // 1,2,2 does not equal 1,2,3.
            Assert.Equal(Enumerable.Range(1, columns.Count), columns.Select(c => c.Column.Order).OrderBy(o => o));
        }

        // The first row holds the given values; the second has only an ID, and NULL elsewhere.
        private static DataTable ResultSet(params object[] namesAndValues)
        {
            var table = new DataTable();
            var values = new List<object>();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                // GetType needs a non-null value, so every pair must carry a real value.
                table.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
                values.Add(namesAndValues[i + 1]);
            }
            table.Rows.Add(values.ToArray());
            // NewRow leaves every column as DBNull, which is what makes the second row all NULL
            // apart from ID.
            table.Rows.Add(table.NewRow());
            // Every result set passed here needs an "ID" column.
            table.Rows[1]["ID"] = 2;
            return table;
        }

        private static void AssertFilled<T>(DataTable table) where T : new()
        {
            // The reader yields rows in table order, so loaded[0] is the full row and loaded[1] is
            // the ID-only row.
            List<T> loaded = EntityMapper.Fill<T>(table.CreateDataReader());

            Assert.Equal(2, loaded.Count);
            foreach (var (property, column) in Columns(typeof(T)))
            {
                object value = table.Rows[0][column.Name];
                // Comparing invariant strings lets the values agree when the column and property
                // types differ: a decimal 35.25m and a double 35.25 both give "35.25".
                Assert.Equal(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(property.GetValue(loaded[0]), CultureInfo.InvariantCulture));
                // This proves that DBNull becomes null for every column except ID, which must come
                // back as 2.
                Assert.Equal(column.Name == "ID" ? 2 : null, property.GetValue(loaded[1]));
            }
            // Every entity must expose VALIDATION_MESSAGE, and it must stay null after filling.
            Assert.All(loaded, entity => Assert.Null(typeof(T).GetProperty("VALIDATION_MESSAGE").GetValue(entity)));
        }

        /// <summary>
        /// The return type names the tuple elements, which lets the theory read c.Column when it
        /// checks the orders.
        /// </summary>
        private static IEnumerable<(PropertyInfo Property, CreaColumnAttribute Column)> Columns(Type entity)
        {
            return entity.GetProperties()
                .Select(property => (property, property.GetCustomAttribute<CreaColumnAttribute>()))
                .Where(pair => pair.Item2 != null);
        }
    }
}
