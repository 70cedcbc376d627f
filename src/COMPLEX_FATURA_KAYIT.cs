/*
 * Plain data holders with no logic: COMPLEX_FATURA_KAYIT carries an array of
 * COMPLEX_FATURA_KALEMLER items in KALMELER beside three double totals, and nothing here computes
 * those totals or checks them against the items.
 */
namespace Ixdetec.Server.DataClasses.FaturaSistemi
{
    public class COMPLEX_FATURA_KALEMLER
    {
        public COMPLEX_FATURA_KALEMLER() { }
        public string ACIKLAMA { get; set; }
        public double MIKTAR { get; set; }
        public double BIRIM_UCRET { get; set; }
        public string PARA_CINSI { get; set; }
        public int KDV { get; set; }
        public double TUTAR { get; set; }
        public int MUHASEBE_HESAP_KODU { get; set; }
        public int PARA_CINSI_ID { get; set; }
    }
    public class COMPLEX_FATURA_KAYIT
    {
        /// <summary>
        /// KALMELER has no initialiser, so it is null until a caller assigns an array.
        /// </summary>
        public COMPLEX_FATURA_KALEMLER[] KALMELER { get; set; }
        public double TUTAR { get; set; }
        public double KDV_TOPLAM { get; set; }
        public double GENEL_TOPLAM { get; set; }
    }
}
