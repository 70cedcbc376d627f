/*
 * Holds a flat set of settable values with no behaviour: integer ids, one DateTime, string labels
 * and two double rates, all filled in by whatever code creates it.
 */
using System;

namespace Ixdetec.Server.DataClasses.FaturaSistemi
{
    public class COMPLEX_FLITRE_FATURA_KAYIT
    {
        public COMPLEX_FLITRE_FATURA_KAYIT() { }

        public int CARI_HESAP_ID { get; set; }
        public int GRUP_ID { get; set; }
        public int GRUP_KODU { get; set; }
        public string GRUP_TARIH_HAFTA { get; set; }
        public int GRUP_SIPARIS { get; set; }
        /// <summary>
        /// DateTime is a non-nullable struct, so an unset FATURA_TARIHI reads as DateTime.MinValue,
        /// never null.
        /// </summary>
        public DateTime FATURA_TARIHI { get; set; }
        public string FATURA_SERI { get; set; }
        public int FATURA_SIRA { get; set; }
        public double KUR_USD { get; set; }
        public double KUR_EURO { get; set; }
        public string FATURA_ACIKLAMA { get; set; }
        public int PARA_BIRIMI_ID { get; set; }
        public string PARA_BIRIMI { get; set; }
    }
}
