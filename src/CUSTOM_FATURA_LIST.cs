/*
 * Maps the rows of a two-level SQL query onto CUSTOM_FATURA_LIST through CreatechFramework's
 * CreaEntity and CreaColumn attributes. The inner query W reads SATIS_FATURA rows for the
 * @LS_FIRMA_ID parameter that have a null IPTAL_TARIHI and a SATIS_FATURA_SON_ID of 0. It resolves
 * ids to names through scalar functions and subqueries. The outer query returns every W column and
 * adds four derived columns, GRUP_KODU, GRUP_SIPARIS, FATURA_GRUP and GRUP_TARIHI, which map onto
 * the last four CreaColumn properties.
 */
using System;
using CreatechFramework.EntityBase;

namespace Ixdetec.Server.DataClasses.FaturaSistemi
{
    // When _FATURA_GRUP is 'Yok', a row is keyed by its own record: GRUP_KODU is
    // SATIS_FATURA_KAYIT_ID, GRUP_SIPARIS is SIPARIS_ID, and FATURA_GRUP is 'Sipariş Ref: ' plus
    // SIPARIS_ID, so SIPARIS_ID 42 gives 'Sipariş Ref: 42'. Otherwise both codes are 0 and
    // FATURA_GRUP keeps _FATURA_GRUP. GRUP_TARIHI takes _GRUP_TARIHI when it is not null. Failing
    // that, a TARIHE_GORE_GRUP of 0 gives ''. A value of 1 gives the loading or discharge date in
    // style 104 (dd.mm.yyyy), and 2 gives its DATEPART week number, which depends on the session's
    // DATEFIRST. TETIKLEYICI picks the date, and a missing date yields a fixed 'YOK' text. Any
    // other combination, including a null TARIHE_GORE_GRUP, gives NULL.
    [CreaEntity("CUSTOM_FATURA_LIST", "CUSTOM_ENTITY", @"
SELECT
W.*,
CASE WHEN W._FATURA_GRUP = 'Yok' THEN W.SATIS_FATURA_KAYIT_ID ELSE 0 END GRUP_KODU,
CASE WHEN W._FATURA_GRUP <> 'Yok' THEN 0 ELSE W.SIPARIS_ID END GRUP_SIPARIS,
CASE WHEN W._FATURA_GRUP = 'Yok' THEN 'Sipariş Ref: ' + CONVERT(NVARCHAR(50), W.SIPARIS_ID) ELSE W._FATURA_GRUP END FATURA_GRUP,
(CASE WHEN W._GRUP_TARIHI IS NOT NULL THEN W._GRUP_TARIHI ELSE
CASE WHEN W.TARIHE_GORE_GRUP = 0 THEN '' ELSE
CASE WHEN W.TARIHE_GORE_GRUP = 1 AND W.TETIKLEYICI = 'YUKLEME_MIKTAR' THEN 
CASE WHEN W.YUKLEME_TARIHI IS NULL THEN 'YUKLEME TARIH YOK' ELSE CONVERT(NVARCHAR(50), W.YUKLEME_TARIHI, 104) END ELSE
CASE WHEN W.TARIHE_GORE_GRUP = 1 AND W.TETIKLEYICI = 'TAHLIYE_MIKTAR' THEN 
CASE WHEN W.TAHLIYE_TARIHI IS NULL THEN 'TAHLIYE TARIHI YOK' ELSE CONVERT(NVARCHAR(50), W.TAHLIYE_TARIHI, 104) END ELSE
CASE WHEN W.TARIHE_GORE_GRUP = 2 AND W.TETIKLEYICI = 'YUKLEME_MIKTAR' THEN 
CASE WHEN W.YUKLEME_TARIHI IS NULL THEN 'YUKLEME TARIH YOK' ELSE CONVERT(NVARCHAR(50),  DATEPART(week, W.YUKLEME_TARIHI)) END ELSE
CASE WHEN W.TARIHE_GORE_GRUP = 2 AND W.TETIKLEYICI = 'TAHLIYE_MIKTAR' THEN 
CASE WHEN W.TAHLIYE_TARIHI IS NULL THEN 'TAHLIYE TARIHI YOK' ELSE CONVERT(NVARCHAR(50),  DATEPART(week, W.TAHLIYE_TARIHI)) END
END
END
END
END
END
END) AS GRUP_TARIHI

FROM
(
SELECT 
S.ID, 
S.SIPARIS_ID, 
dbo.fnFirmaAdiBul(S.CARI_HESAP) as CARI_HESAP, 
S.FATURA_PARA_CINSI AS FATURA_PARA_CINSI_ID,
(SELECT P.ADI FROM PARA_BIRIMLERI AS P WHERE P.ID = S.FATURA_PARA_CINSI) AS FATURA_PARA_CINSI,                                                                
dbo.fnKaliteDokumanAdiBulID(S.DOKUMAN_ID) as DOKUMAN, 
S.DOKUMAN_ID,                                                                  
case when dbo.fnSatisFaturaGrup(S.FATURA_GRUP_ID) = 'ORDER' then 'Sipariş Order: ' + CONVERT(NVARCHAR(50) ,ISNULL(dbo.fnSiparisOrder(S.SIPARIS_ID),0)) else dbo.fnSatisFaturaGrup(S.FATURA_GRUP_ID) end as _FATURA_GRUP, 
S.FATURA_TARIH,                                                                 
S.FATURA_SERI, 
S.FATURA_SIRA, 
S.KUR_USD, 
S.KUR_EURO, 
S.ACIKLAMA, 
S.TUTAR, 
S.KDV_TOPLAM, 
S.GENEL_TOPLAM, 
dbo.fnSatisFaturaYaziylaDil(S.SATIS_FATURA_KAYIT_ID) as YAZIYLA_DIL,                                                                  
S.FATURA_UNVAN, 
S.FATURA_VERGI_DAIRE, 
S.FATURA_VERGI_NO, 
S.FATURA_ADRES, 
S.SATIS_FATURA_KAYIT_ID,                                                                  
ISNULL(case when dbo.fnSatisFaturaGrup(S.FATURA_GRUP_ID) = 'ORDER' then dbo.fnSiparisOrder(S.SIPARIS_ID) else FATURA_GRUP_ID end, 0) as FATURA_GRUP_ID, 
S.CARI_HESAP as CARI_HESAP_ID, 
S.YUKLEME,                                                                   
S.SATIS_FATURA_SON_ID, 
S.TAHLIYE, YUKLEME_TARIHI, 
S.TAHLIYE_TARIHI, 
S.TETIKLEYICI,                                                                  
(select K.TARIHE_GORE_GRUP from SATIS_FATURA_KAYIT AS K where K.ID = S.SATIS_FATURA_KAYIT_ID) as TARIHE_GORE_GRUP, 
S.GRUP_TURU, 
S.CARI_HESAP_TURU, 
S.GRUP_TARIHI AS _GRUP_TARIHI, 
S.SIPARIS_ALT_ID, 
S.FATURA_TUR,                                                                  
dbo.fnSatisFaturaTurAdiBul(S.FATURA_TUR) as FATURA_TUR_ADI,                                                                 
(SELECT SIP.TANKCONTAINER_NO FROM SIPARIS AS SIP WHERE SIP.ID = S.SIPARIS_ID) AS TANKCONTAINER_NO,                                                                 
(select K.FATURA_TARIHI from SATIS_FATURA_KAYIT AS K where ID = S.SATIS_FATURA_KAYIT_ID) as FATURA_TARIH_SECENEK                                                                 
from SATIS_FATURA AS S                                                                  
where 
S.LS_FIRMA_ID = @LS_FIRMA_ID  
AND S.IPTAL_TARIHI IS NULL
AND S.SATIS_FATURA_SON_ID = 0
) AS W
")]
    public class CUSTOM_FATURA_LIST
    {
        public CUSTOM_FATURA_LIST() { }

        [CreaColumn("ID", "int?", true, 0, 1)]
        public int? ID { get; set; }

        [CreaColumn("SIPARIS_ID", "int?", true, 0, 2)]
        public int? SIPARIS_ID { get; set; }

        [CreaColumn("CARI_HESAP", "string", true, 0, 3)]
        public string CARI_HESAP { get; set; }

        [CreaColumn("FATURA_PARA_CINSI_ID", "int?", true, 0, 4)]
        public int? FATURA_PARA_CINSI_ID { get; set; }

        [CreaColumn("FATURA_PARA_CINSI", "string", true, 0, 5)]
        public string FATURA_PARA_CINSI { get; set; }

        [CreaColumn("DOKUMAN", "string", true, 0, 6)]
        public string DOKUMAN { get; set; }

        [CreaColumn("DOKUMAN_ID", "int?", true, 0, 7)]
        public int? DOKUMAN_ID { get; set; }

        // This is the inner value. When fnSatisFaturaGrup returns 'ORDER', it becomes 'Sipariş
        // Order: ' plus fnSiparisOrder(SIPARIS_ID), with 0 used when that is NULL.
        [CreaColumn("_FATURA_GRUP", "string", true, 0, 8)]
        public string _FATURA_GRUP { get; set; }

        [CreaColumn("FATURA_TARIH", "DateTime?", true, 0, 9)]
        public DateTime? FATURA_TARIH { get; set; }

        [CreaColumn("FATURA_SERI", "string", true, 0, 10)]
        public string FATURA_SERI { get; set; }

        // FATURA_SIRA maps as a string here, while COMPLEX_FLITRE_FATURA_KAYIT types it as int.
        [CreaColumn("FATURA_SIRA", "string", true, 0, 11)]
        public string FATURA_SIRA { get; set; }

        [CreaColumn("KUR_USD", "double?", true, 0, 12)]
        public double? KUR_USD { get; set; }

        [CreaColumn("KUR_EURO", "double?", true, 0, 13)]
        public double? KUR_EURO { get; set; }

        [CreaColumn("ACIKLAMA", "string", true, 0, 14)]
        public string ACIKLAMA { get; set; }

        [CreaColumn("TUTAR", "double?", true, 0, 15)]
        public double? TUTAR { get; set; }

        [CreaColumn("KDV_TOPLAM", "double?", true, 0, 16)]
        public double? KDV_TOPLAM { get; set; }

        [CreaColumn("GENEL_TOPLAM", "double?", true, 0, 17)]
        public double? GENEL_TOPLAM { get; set; }

        [CreaColumn("YAZIYLA_DIL", "string", true, 0, 18)]
        public string YAZIYLA_DIL { get; set; }

        [CreaColumn("FATURA_UNVAN", "string", true, 0, 19)]
        public string FATURA_UNVAN { get; set; }

        [CreaColumn("FATURA_VERGI_DAIRE", "string", true, 0, 20)]
        public string FATURA_VERGI_DAIRE { get; set; }

        [CreaColumn("FATURA_VERGI_NO", "string", true, 0, 21)]
        public string FATURA_VERGI_NO { get; set; }

        [CreaColumn("FATURA_ADRES", "string", true, 0, 22)]
        public string FATURA_ADRES { get; set; }

        [CreaColumn("SATIS_FATURA_KAYIT_ID", "int?", true, 0, 23)]
        public int? SATIS_FATURA_KAYIT_ID { get; set; }

        // For 'ORDER' groups this holds fnSiparisOrder(SIPARIS_ID) in place of the stored
        // FATURA_GRUP_ID. ISNULL turns a NULL from either branch into 0.
        [CreaColumn("FATURA_GRUP_ID", "int?", true, 0, 24)]
        public int? FATURA_GRUP_ID { get; set; }

        [CreaColumn("CARI_HESAP_ID", "int?", true, 0, 25)]
        public int? CARI_HESAP_ID { get; set; }

        [CreaColumn("YUKLEME", "int?", true, 0, 26)]
        public int? YUKLEME { get; set; }

        [CreaColumn("SATIS_FATURA_SON_ID", "int?", true, 0, 27)]
        public int? SATIS_FATURA_SON_ID { get; set; }

        [CreaColumn("TAHLIYE", "int?", true, 0, 28)]
        public int? TAHLIYE { get; set; }

        [CreaColumn("YUKLEME_TARIHI", "DateTime?", true, 0, 29)]
        public DateTime? YUKLEME_TARIHI { get; set; }

        [CreaColumn("TAHLIYE_TARIHI", "DateTime?", true, 0, 30)]
        public DateTime? TAHLIYE_TARIHI { get; set; }

        [CreaColumn("TETIKLEYICI", "string", true, 0, 31)]
        public string TETIKLEYICI { get; set; }

        // Comes from the SATIS_FATURA_KAYIT row whose ID equals SATIS_FATURA_KAYIT_ID, and is NULL
        // when there is no such row. Only the values 0, 1 and 2 select a GRUP_TARIHI branch.
        [CreaColumn("TARIHE_GORE_GRUP", "int?", true, 0, 32)]
        public int? TARIHE_GORE_GRUP { get; set; }

        [CreaColumn("GRUP_TURU", "int?", true, 0, 33)]
        public int? GRUP_TURU { get; set; }

        [CreaColumn("CARI_HESAP_TURU", "int?", true, 0, 34)]
        public int? CARI_HESAP_TURU { get; set; }

        // S.GRUP_TARIHI under an underscore alias, kept apart from the computed GRUP_TARIHI that
        // takes precedence from it when not null.
        [CreaColumn("_GRUP_TARIHI", "string", true, 0, 35)]
        public string _GRUP_TARIHI { get; set; }

        [CreaColumn("SIPARIS_ALT_ID", "int?", true, 0, 36)]
        public int? SIPARIS_ALT_ID { get; set; }

        [CreaColumn("FATURA_TUR", "int?", true, 0, 37)]
        public int? FATURA_TUR { get; set; }

        [CreaColumn("FATURA_TUR_ADI", "string", true, 0, 38)]
        public string FATURA_TUR_ADI { get; set; }

        [CreaColumn("TANKCONTAINER_NO", "string", true, 0, 39)]
        public string TANKCONTAINER_NO { get; set; }

        // FATURA_TARIHI of the linked SATIS_FATURA_KAYIT row, mapped as a string.
        [CreaColumn("FATURA_TARIH_SECENEK", "string", true, 0, 40)]
        public string FATURA_TARIH_SECENEK { get; set; }

        // This property and the three after it come from the outer CASE expressions, not from a
        // SATIS_FATURA column.
        [CreaColumn("GRUP_KODU", "int?", true, 0, 41)]
        public int? GRUP_KODU { get; set; }

        [CreaColumn("GRUP_SIPARIS", "int?", true, 0, 42)]
        public int? GRUP_SIPARIS { get; set; }

        [CreaColumn("FATURA_GRUP", "string", true, 0, 43)]
        public string FATURA_GRUP { get; set; }

        // Text that is either the stored date, '', a dd.mm.yyyy date, a week number, a 'YOK'
        // message, or null.
        [CreaColumn("GRUP_TARIHI", "string", true, 0, 44)]
        public string GRUP_TARIHI { get; set; }

        // VALIDATION_MESSAGE has no CreaColumn and no column in the query, so it stays null unless
        // code sets it.
        public string VALIDATION_MESSAGE { get; set; }
    }
}
