/*
 * Maps the rows of one SQL query over SATIS_FATURA_ALT onto CUSTOM_FATURA_ALT_LIST objects through
 * the CreaEntity and CreaColumn attributes of CreatechFramework. The query keeps only rows with a
 * null IPTAL_TARIHI whose SATIS_FATURA_ID equals @SATIS_FATURA_ID, so callers must supply that
 * parameter. Some stored ids come back twice, once resolved to a display string (PARA_CINSI,
 * CARPAN, HESAP_KODU) and once raw (PARA_CINSI_ID, carpanId, HESAP_KODU_ID).
 */
using CreatechFramework.EntityBase;

namespace Ixdetec.Server.DataClasses.FaturaSistemi
{
    /// <summary>
    /// The correlated subqueries on PARA_BIRIMLERI and SATIS_FATURA_SABLON yield NULL when no row
    /// matches, which the nullable and string properties below can hold. BIRIM_UCRET and
    /// BIRIM_UCRET_KUR both read from the SATIS_FATURA_SABLON row whose ID equals this row's
    /// SABLON_ID, taking its UCRETLENDIRME and PARA_CINSI.
    /// </summary>
    [CreaEntity("CUSTOM_FATURA_ALT_LIST", "CUSTOM_ENTITY", @"
SELECT
ID, 
SABLON_ADI, 
FATURA_ACIKLAMA, 
UCRETLENDIRMA, 
KDV, 
PARA_CINSI as PARA_CINSI_ID,
(SELECT P.ADI FROM PARA_BIRIMLERI AS P WHERE P.ID = PARA_CINSI) AS PARA_CINSI, 
FATURA_TUTAR, 
dbo.fnSatisFaturaSablonCarpan(CARPAN) as CARPAN, 
CARPAN_ALT_MIKTAR, 
CARPAN_TOLERANS, 
dbo.fnMuhasebeHesapKoduBul(HESAP_KODU) as HESAP_KODU, 
YUK_MIKTAR, 
EKIPMAN_ISTIAP_HADDI, 
PARSIYEL_ALICI_SAYI, 
PARSIYEL_TUTAR, 
CARPAN as carpanId, 
CARPAN_YUZDE, 
SABLON_ID, 
FATURA_BIRIM_UCRET, 
FATURA_MIKTAR, 
HESAP_KODU as HESAP_KODU_ID, 
CARPAN_ALT_SIPARIS,
(SELECT SFS.UCRETLENDIRME FROM SATIS_FATURA_SABLON AS SFS WHERE SFS.ID = SATIS_FATURA_ALT.SABLON_ID) AS BIRIM_UCRET,
(SELECT SFS.PARA_CINSI FROM SATIS_FATURA_SABLON AS SFS WHERE SFS.ID = SATIS_FATURA_ALT.SABLON_ID) AS BIRIM_UCRET_KUR
FROM SATIS_FATURA_ALT 
WHERE 
IPTAL_TARIHI IS NULL 
AND SATIS_FATURA_ID = @SATIS_FATURA_ID
")]
    public class CUSTOM_FATURA_ALT_LIST
    {
        public CUSTOM_FATURA_ALT_LIST() { }

        /// <summary>
        /// The final CreaColumn argument counts 1 to 25 in the same order as the SELECT list.
        /// </summary>
        [CreaColumn("ID", "int?", true, 0, 1)]
        public int? ID { get; set; }

        [CreaColumn("SABLON_ADI", "string", true, 0, 2)]
        public string SABLON_ADI { get; set; }

        [CreaColumn("FATURA_ACIKLAMA", "string", true, 0, 3)]
        public string FATURA_ACIKLAMA { get; set; }

        [CreaColumn("UCRETLENDIRMA", "double?", true, 0, 4)]
        public double? UCRETLENDIRMA { get; set; }

        [CreaColumn("KDV", "int?", true, 0, 5)]
        public int? KDV { get; set; }

        [CreaColumn("PARA_CINSI_ID", "int?", true, 0, 6)]
        public int? PARA_CINSI_ID { get; set; }

        [CreaColumn("PARA_CINSI", "string", true, 0, 7)]
        public string PARA_CINSI { get; set; }

        [CreaColumn("FATURA_TUTAR", "double?", true, 0, 8)]
        public double? FATURA_TUTAR { get; set; }

        /// <summary>
        /// CARPAN is the scalar function's text for the stored value; carpanId keeps that same
        /// stored value as an int.
        /// </summary>
        [CreaColumn("CARPAN", "string", true, 0, 9)]
        public string CARPAN { get; set; }

        [CreaColumn("CARPAN_ALT_MIKTAR", "double?", true, 0, 10)]
        public double? CARPAN_ALT_MIKTAR { get; set; }

        [CreaColumn("CARPAN_TOLERANS", "double?", true, 0, 11)]
        public double? CARPAN_TOLERANS { get; set; }

        [CreaColumn("HESAP_KODU", "string", true, 0, 12)]
        public string HESAP_KODU { get; set; }

        [CreaColumn("YUK_MIKTAR", "double?", true, 0, 13)]
        public double? YUK_MIKTAR { get; set; }

        [CreaColumn("EKIPMAN_ISTIAP_HADDI", "int?", true, 0, 14)]
        public int? EKIPMAN_ISTIAP_HADDI { get; set; }

        [CreaColumn("PARSIYEL_ALICI_SAYI", "int?", true, 0, 15)]
        public int? PARSIYEL_ALICI_SAYI { get; set; }

        [CreaColumn("PARSIYEL_TUTAR", "double?", true, 0, 16)]
        public double? PARSIYEL_TUTAR { get; set; }

        /// <summary>
        /// The lower-case alias carpanId must match the CreaColumn name exactly.
        /// </summary>
        [CreaColumn("carpanId", "int?", true, 0, 17)]
        public int? carpanId { get; set; }

        [CreaColumn("CARPAN_YUZDE", "double?", true, 0, 18)]
        public double? CARPAN_YUZDE { get; set; }

        [CreaColumn("SABLON_ID", "int?", true, 0, 19)]
        public int? SABLON_ID { get; set; }

        [CreaColumn("FATURA_BIRIM_UCRET", "double?", true, 0, 20)]
        public double? FATURA_BIRIM_UCRET { get; set; }

        [CreaColumn("FATURA_MIKTAR", "double?", true, 0, 21)]
        public double? FATURA_MIKTAR { get; set; }

        [CreaColumn("HESAP_KODU_ID", "int?", true, 0, 22)]
        public int? HESAP_KODU_ID { get; set; }

        [CreaColumn("CARPAN_ALT_SIPARIS", "string", true, 0, 23)]
        public string CARPAN_ALT_SIPARIS { get; set; }

        [CreaColumn("BIRIM_UCRET", "double?", true, 0, 24)]
        public double? BIRIM_UCRET { get; set; }

        /// <summary>
        /// BIRIM_UCRET_KUR holds the template's PARA_CINSI id as int?, not a currency name.
        /// </summary>
        [CreaColumn("BIRIM_UCRET_KUR", "int?", true, 0, 25)]
        public int? BIRIM_UCRET_KUR { get; set; }

        /// <summary>
        /// VALIDATION_MESSAGE has no CreaColumn and no column in the SELECT list, so it stays null
        /// unless code sets it.
        /// </summary>
        public string VALIDATION_MESSAGE { get; set; }
    }
}
