/*
 * Flat record with no logic that pairs integer keys such as CARI_HESAP_ID and GRUP_ID with their
 * display strings, plus a double TUTAR and both the name and the id of PARA_CINSI.
 */
namespace Ixdetec.Server.DataClasses.FaturaSistemi
{
    public class COMPLEX_SATIS_FATURA_CARI_HESAP_FATURALAR
    {
        public COMPLEX_SATIS_FATURA_CARI_HESAP_FATURALAR() { }
        public int CARI_HESAP_ID { get; set; }
        public string CARI_HESAP { get; set; }
        public string GRUP { get; set; }
        public int GRUP_ID { get; set; }
        public int GRUP_KODU { get; set; }
        public int GRUP_SIPARIS { get; set; }
        /// <summary>
        /// GRUP_TARIH_HAFTA is a string, like the text GRUP_TARIHI column that CUSTOM_FATURA_LIST
        /// builds.
        /// </summary>
        public string GRUP_TARIH_HAFTA { get; set; }
        public double TUTAR { get; set; }
        public string PARA_CINSI { get; set; }
        public int PARA_CINSI_ID { get; set; }
    }
}
